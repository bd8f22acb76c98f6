/*
 * Keeps one Guid per installation, read from a file in the kernel's application path or created
 * and saved there on first use, and sends it to the update web service to register this client.
 */
using System;
using System.IO;
using Rallerel.Bl.UpdateClient.UpdateMgr;

namespace Rallerel.Bl.UpdateClient
{
    /// <summary>
    /// Die Installations-Id dieses Updateclients (über Neustarts hinweg in einer Datei im
    /// Anwendungspfad) und ihre Registrierung beim Updateservice.
    /// </summary>
    public class RegistrationManager
    {
        private const string FileName = "Installation.id";
        private Guid installationId = Guid.Empty;

        public Guid InstallationId
        {
            get
            {
                // Guid.Empty means the id is not yet loaded, so the file is touched only on the
                // first read.
                if (installationId == Guid.Empty)
                {
                    string path = Path.Combine(UpdateClientManager.Kernel.ApplicationEnvironment.ApplicationPath, FileName);
                    if (File.Exists(path))
                    {
                        // Trimming accepts a trailing newline; text that is not a Guid makes the
                        // constructor throw.
                        installationId = new Guid(File.ReadAllText(path).Trim());
                    }
                    else
                    {
                        installationId = Guid.NewGuid();
                        File.WriteAllText(path, installationId.ToString());
                    }
                }
                return installationId;
            }
        }

        /// <summary>
        /// Registriert den Client beim Updateservice; ein Fehler wird protokolliert.
        /// </summary>
        public bool RegisterUpdateclient()
        {
            try
            {
                return UpdateManager.UpdateWebServiceAccess.RegisterUpdateClient(InstallationId);
            }
            catch (Exception ex)
            {
                // File errors from InstallationId are also caught here and reported as false.
                Logger.Warn("Updateclient konnte nicht registriert werden: " + ex.Message);
                return false;
            }
        }
    }
}
