using System;
using System.Collections.Generic;
using System.IO;
using Rallerel.Bl.UpdateClient.UpdateMgr;

namespace Rallerel.Bl.UpdateClient
{
    /// <summary>
    /// Der Verlauf der Updatevorgänge; meldet eine zu lange offene Wählverbindung einmal je
    /// Verbindung an den Updateservice.
    /// </summary>
    public static class Statusmanager
    {
        public const string HistoryFileName = "Verlauf.log";

        /// <summary>
        /// Ab dieser Dauer gilt eine automatisch aufgebaute Verbindung als zu lange offen.
        /// </summary>
        public static readonly TimeSpan MaxConnectionTime = new TimeSpan(1, 0, 0);

        private static readonly List<string> verlauf = new List<string>();

        /// <summary>
        /// Wird beim Aufbau einer Verbindung zurückgesetzt.
        /// </summary>
        public static bool connectionOpendForAlongTimeSent = false;

        public static void AddVerlaufsItem(string item)
        {
            lock (verlauf)
            {
                verlauf.Add(DateTime.Now + " - " + item);
            }
        }

        /// <summary>
        /// Eine Anfrage an den Updateservice beginnt.
        /// </summary>
        public static void IsRequesting()
        {
            CheckConnectionTime();
        }

        /// <summary>
        /// Ein Download ist im Gang.
        /// </summary>
        public static void IsDownloading()
        {
            CheckConnectionTime();
        }

        private static void CheckConnectionTime()
        {
            ConnectionInfo info = ConnectionManager.ConnInfo;
            if (info.AutomaticBuildUp && !connectionOpendForAlongTimeSent && info.BuildUpTime != DateTime.MinValue && DateTime.Now - info.BuildUpTime > MaxConnectionTime)
            {
                connectionOpendForAlongTimeSent = true;
                try
                {
                    UpdateManager.CriticalActionManager.ReportConnectionOpendForALongTime("Verbindung besteht seit " + info.BuildUpTime);
                }
                catch (Exception ex)
                {
                    Logger.Warn("Meldung an den Updateservice fehlgeschlagen: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Hängt den Verlauf an die Verlaufsdatei im Anwendungspfad an und leert ihn.
        /// </summary>
        public static void SaveHistory()
        {
            lock (verlauf)
            {
                File.AppendAllLines(Path.Combine(UpdateClientManager.Kernel.ApplicationEnvironment.ApplicationPath, HistoryFileName), verlauf);
                verlauf.Clear();
            }
        }
    }
}
