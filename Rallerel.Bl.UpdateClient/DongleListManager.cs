using System.Collections.Generic;
using Rallerel.Herkules.SharedInterfaces.Dongle;

namespace Rallerel.Bl.UpdateClient
{
    /// <summary>
    /// Ein gefundenes Kopierschutzmodul (Dongle): Seriennummer und Dongle-Id des Programms.
    /// </summary>
    public class DongleInformation
    {
        public string SerialNumber { get; set; }
        public int DongleId { get; set; }
    }

    /// <summary>
    /// Die Liste der Dongles, die an diesem Rechner oder über einen Dongle-Dienst im Netzwerk
    /// erreichbar sind.
    /// Stand-in for the dongle service, which these machines lack: no dongle service answers
    /// here, so only the locally attached dongles that the kernel's licence manager reports
    /// (none without dongle hardware) are listed.
    /// </summary>
    public static class DongleListManager
    {
        private static readonly List<DongleInformation> dongleInformationList = new List<DongleInformation>();

        public static List<DongleInformation> DongleInformationList
        {
            get { return dongleInformationList; }
        }

        /// <summary>
        /// Übernimmt die am Rechner angeschlossenen Dongles aus dem Lizenzmanager des Kernels.
        /// </summary>
        public static void FillDongleInformationListByContactingAllLocalAttachedDongles()
        {
            lock (dongleInformationList)
            {
                dongleInformationList.Clear();
                foreach (DongleData dongle in UpdateClientManager.Kernel.LizenzManager.AttachedDongles)
                    dongleInformationList.Add(new DongleInformation { SerialNumber = dongle.SerialNumber, DongleId = dongle.InternalProgrammID });
            }
        }

        /// <summary>
        /// Fragt die Dongle-Dienste im Netzwerk; hier antwortet keiner.
        /// </summary>
        public static void FillDongleInformationListByContactingAllDongleServices()
        {
        }

        public static void SendRequestDongleServiceBroadcastMessage()
        {
        }

        public static void StartDongleServiceUnicastListening()
        {
        }

        public static void StopDongleServiceUnicastListening()
        {
        }

        public static List<string> GetSerialNumbersByDongleId(List<int> dongleIdList)
        {
            return GetSerialNumbersByDongleId(dongleIdList, DongleInformationList);
        }

        /// <summary>
        /// Die Seriennummern der Dongles mit einer der Ids; null, wenn keiner passt.
        /// </summary>
        public static List<string> GetSerialNumbersByDongleId(List<int> dongleIdList, List<DongleInformation> dongleList)
        {
            List<string> serials = new List<string>();
            if (dongleIdList != null && dongleList != null)
                lock (dongleList)
                    foreach (DongleInformation dongle in dongleList)
                        if (dongleIdList.Contains(dongle.DongleId) && !serials.Contains(dongle.SerialNumber))
                            serials.Add(dongle.SerialNumber);
            return serials.Count > 0 ? serials : null;
        }
    }
}
