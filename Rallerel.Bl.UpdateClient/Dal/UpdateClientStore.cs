using System.IO;

namespace Rallerel.Dal.UpdateClient
{
    /// <summary>
    /// Der lokale Speicher des Updateclients: das DataSet UpdateClient als XML-Datei im
    /// Anwendungspfad, beim ersten Zugriff gelesen und nach jeder Änderung geschrieben.
    /// </summary>
    public static class UpdateClientStore
    {
        public const string FileName = "UpdateClient.xml";

        private static readonly object syncRoot = new object();
        private static Rallerel.Dal.IUpdateClient.UpdateClient data;
        private static string loadedFrom;

        private static string FilePath
        {
            get { return Path.Combine(Rallerel.Herkules.Kernel.Kernel.Instance.ApplicationEnvironment.ApplicationPath, FileName); }
        }

        /// <summary>
        /// Das DataSet; bei einem anderen Anwendungspfad wird die Datei dort gelesen.
        /// </summary>
        public static Rallerel.Dal.IUpdateClient.UpdateClient Data
        {
            get
            {
                lock (syncRoot)
                {
                    string path = FilePath;
                    if (data == null || loadedFrom != path)
                    {
                        Rallerel.Dal.IUpdateClient.UpdateClient loaded = new Rallerel.Dal.IUpdateClient.UpdateClient();
                        if (File.Exists(path))
                        {
                            loaded.ReadXml(path, System.Data.XmlReadMode.IgnoreSchema);
                            loaded.AcceptChanges();
                        }
                        data = loaded;
                        loadedFrom = path;
                    }
                    return data;
                }
            }
        }

        /// <summary>
        /// Schreibt das DataSet in die Datei.
        /// </summary>
        public static void Save()
        {
            lock (syncRoot)
            {
                Data.AcceptChanges();
                Data.WriteXml(loadedFrom);
            }
        }
    }
}
