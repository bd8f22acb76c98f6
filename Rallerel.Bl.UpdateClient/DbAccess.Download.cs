/*
 * Keeps download jobs in the shared store reached through UpdateClientStore.Data. A job can be
 * found by its application and settings ids, registered together with one package and that
 * package's license keys, given a new status, or removed. Every write ends with
 * UpdateClientStore.Save(), so each public call is saved on its own. The readers return the live
 * table rows, not copies.
 */
using System;
using System.Collections.Generic;
using Rallerel.Dal.UpdateClient;
using static Rallerel.Dal.IUpdateClient.UpdateClient;

namespace Rallerel.Bl.UpdateClient
{
    public static partial class DbAccess
    {
        /// <summary>
        /// Die Downloadaufträge mit ihren Paketen und Lizenzen im lokalen Speicher.
        /// </summary>
        public static class Download
        {
            /// <summary>
            /// Scans every job in table order and returns the first one matching both ids. If two
            /// jobs share the pair, only the earlier one is ever found. Returns null when nothing
            /// matches.
            /// </summary>
            public static DownloadJobRow GetDownloadJobByApplicationSettingsIds(Guid applicationId, Guid settingsId)
            {
                foreach (DownloadJobRow row in UpdateClientStore.Data.DownloadJob)
                    if (row.ApplicationId == applicationId && row.SettingsId == settingsId)
                        return row;
                return null;
            }

            /// <summary>
            /// An unknown job id gives an empty list rather than null, so callers can iterate
            /// without checking. Otherwise the list is new but holds the job's own package rows.
            /// </summary>
            public static List<DownloadPackageRow> GetDownloadPackagesByDownloadJobId(Guid downloadJobId)
            {
                DownloadJobRow job = UpdateClientStore.Data.DownloadJob.FindByDownloadJobId(downloadJobId);
                return job == null ? new List<DownloadPackageRow>() : new List<DownloadPackageRow>(job.GetDownloadPackageRows());
            }

            /// <summary>
            /// Registriert einen Auftrag mit seinem Paket und dessen Lizenzen.
            /// </summary>
            public static void RegisterDownloadJob(Guid downloadJobId, Guid applicationId, Guid settingsId, string name, string version, int status,
                                                   string fromVersion, string packagePath, string packageName, string downloadUrl, List<string> licenses)
            {
                // Rows are added parent first: the job, then the package pointing to it by
                // DownloadJobId, then the licenses pointing to the package.
                Rallerel.Dal.IUpdateClient.UpdateClient data = UpdateClientStore.Data;
                DownloadJobRow job = data.DownloadJob.NewDownloadJobRow();
                job.DownloadJobId = downloadJobId;
                job.ApplicationId = applicationId;
                job.SettingsId = settingsId;
                job.Name = name;
                job.Version = version;
                job.Status = status;
                // The creation time is local time at registration, never supplied by the caller.
                job.CreationDate = DateTime.Now;
                data.DownloadJob.AddDownloadJobRow(job);

                // Each call creates exactly one package, with a fresh id, tied to the job through
                // the caller's downloadJobId.
                DownloadPackageRow package = data.DownloadPackage.NewDownloadPackageRow();
                package.DownloadPackageId = Guid.NewGuid();
                package.DownloadJobId = downloadJobId;
                package.FromVersion = fromVersion;
                package.PackagePath = packagePath;
                package.PackageName = packageName;
                package.DownloadUrl = downloadUrl;
                data.DownloadPackage.AddDownloadPackageRow(package);

                // A null list yields a package without licenses. Each key gets its own row with a
                // new id, including duplicate keys.
                if (licenses != null)
                {
                    foreach (string key in licenses)
                    {
                        LicenseRow license = data.License.NewLicenseRow();
                        license.LicenseId = Guid.NewGuid();
                        license.DownloadPackageId = package.DownloadPackageId;
                        license.License = key;
                        data.License.AddLicenseRow(license);
                    }
                }
                // There is one Save for all rows. If an exception occurs earlier, the rows already
                // added stay in memory unsaved.
                UpdateClientStore.Save();
            }

            /// <summary>
            /// Returns false and saves nothing for an unknown id. The status is stored as given,
            /// with no range check.
            /// </summary>
            public static bool ChangeDownloadJobStatus(Guid downloadJobId, int status)
            {
                DownloadJobRow job = UpdateClientStore.Data.DownloadJob.FindByDownloadJobId(downloadJobId);
                if (job == null)
                    return false;
                job.Status = status;
                UpdateClientStore.Save();
                return true;
            }

            /// <summary>
            /// Entfernt den Auftrag; seine Pakete und Lizenzen folgen über die Beziehungen.
            /// </summary>
            public static bool RemoveDownloadJob(Guid downloadJobId)
            {
                DownloadJobRow job = UpdateClientStore.Data.DownloadJob.FindByDownloadJobId(downloadJobId);
                if (job == null)
                    return false;
                // Save runs only after the delete. An unknown id returns false without touching
                // the store.
                job.Delete();
                UpdateClientStore.Save();
                return true;
            }
        }

    }
}
