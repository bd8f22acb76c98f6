/*
 * Stores ConnectionInfo as XML in ConnectionInfo.xml in the application path, using XmlSerializer
 * for both reading and writing.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Rallerel.Bl.UpdateClient.UpdateMgr
{
    /// <summary>
    /// Zustand der zuletzt aufgebauten Wählverbindung.
    /// </summary>
    public class ConnectionInfo
    {
        public bool AutomaticBuildUp { get; set; }
        public DateTime BuildUpTime { get; set; }
        public int ConnectionId { get; set; }
    }

    /// <summary>
    /// Liest und schreibt den Verbindungszustand als Datei im Anwendungspfad.
    /// </summary>
    public static class ConnHelper
    {
        private const string FileName = "ConnectionInfo.xml";

        /// <summary>
        /// The path is resolved on every access, so the kernel's application environment must exist
        /// before either method is called.
        /// </summary>
        private static string FilePath
        {
            get { return Path.Combine(UpdateClientManager.Kernel.ApplicationEnvironment.ApplicationPath, FileName); }
        }

        public static ConnectionInfo LoadConnectionInfo()
        {
            try
            {
                if (File.Exists(FilePath))
                {
                    using (FileStream fs = File.OpenRead(FilePath))
                        return (ConnectionInfo)new XmlSerializer(typeof(ConnectionInfo)).Deserialize(fs);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Verbindungsinformationen konnten nicht gelesen werden: " + ex.Message);
            }
            // A missing or unreadable file yields a fresh object with false, DateTime.MinValue and
            // 0. Read errors are logged, not thrown.
            return new ConnectionInfo();
        }

        public static void SaveConnectionInfo(ConnectionInfo connectionInfo)
        {
            // File.Create overwrites any existing file. Unlike loading, errors here reach the
            // caller.
            using (FileStream fs = File.Create(FilePath))
                new XmlSerializer(typeof(ConnectionInfo)).Serialize(fs, connectionInfo);
        }
    }
}
