/*
 * Turns download jobs with status DownloadSuccessFinished into installation announcements and
 * installs them through the program's module. CheckForInstallations gathers such jobs per
 * application/settings pair, raises OnInstallationAvailable and records the job ids in
 * announcedJobs. InstallPackages installs the package, writes licenses, removes the job and
 * forgets its id, so the reminder timer stops reporting it. The program's UI status is set to
 * Installation before each attempt and to Completed or ReadyToInstall after it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Rallerel.Bl.UpdateClient.FormMgr;
using Rallerel.Bl.UpdateClient.UpdateMgr;
using Rallerel.Gui.IUpdateClientKonfiguration;
using Rallerel.UpdateClient;
using static Rallerel.Dal.IUpdateClient.UpdateClient;

namespace Rallerel.Bl.UpdateClient
{
    /// <summary>
    /// Findet fertig heruntergeladene Pakete, meldet sie zur Installation und installiert sie über
    /// das Programmmodul; die Installationserinnerung meldet ausstehende Installationen nach
    /// ErinnerungsZeitspanne erneut.
    /// </summary>
    public class InstallationManager
    {
        public delegate void InstallationAvailable(Guid programId, Guid settingsId, Guid downloadJobId, string currentVersion, string destinationVersion, bool criticalUpdate);

        public event InstallationAvailable OnInstallationAvailable;

        /// <summary>
        /// The timer callback runs on a thread-pool thread while other calls come from other
        /// threads, so every access locks the list itself.
        /// </summary>
        private readonly List<Guid> announcedJobs = new List<Guid>();
        private Timer reminderTimer;
        /// <summary>
        /// Two hours until the first reminder and between reminders.
        /// </summary>
        private TimeSpan erinnerungsZeitspanne = new TimeSpan(2, 0, 0);

        /// <summary>
        /// Abstand der Installationserinnerung.
        /// </summary>
        public TimeSpan ErinnerungsZeitspanne
        {
            get { return erinnerungsZeitspanne; }
            set
            {
                erinnerungsZeitspanne = value;
                // A running timer restarts with the new value as both due time and period. Before
                // StartInstallationReminder, the value is only stored and is used when the timer
                // is created.
                if (reminderTimer != null)
                    reminderTimer.Change(value, value);
            }
        }

        /// <summary>
        /// Meldet jeden fertigen Download zur Installation; mit announceAgain auch die schon
        /// gemeldeten, sonst nur neue.
        /// </summary>
        public void CheckForInstallations(bool announceAgain)
        {
            foreach (DownloadJobRow job in FinishedJobs())
            {
                // The id is recorded before the module, settings and subscriber checks below. A
                // job skipped there still counts as announced for later calls with announceAgain
                // false.
                lock (announcedJobs)
                {
                    if (!announceAgain && announcedJobs.Contains(job.DownloadJobId))
                        continue;
                    if (!announcedJobs.Contains(job.DownloadJobId))
                        announcedJobs.Add(job.DownloadJobId);
                }
                ProgramModuleBase module = UpdateClientManager.GetModuleByProgramId(job.ApplicationId);
                ApplicationSettingsRow application = DbAccess.Program.GetApplicationSettingsById(job.ApplicationId, job.SettingsId);
                if (module == null || application == null || OnInstallationAvailable == null)
                    continue;
                // Criticality is read from the first package file only. With no packages, the
                // module receives an empty path.
                bool critical = module.PackageIsCriticalUpdate(PackageFile(job));
                OnInstallationAvailable(job.ApplicationId, job.SettingsId, job.DownloadJobId,
                                        application.IsCurrentVersionNull() ? "" : application.CurrentVersion, job.Version, critical);
            }
        }

        /// <summary>
        /// true, wenn für das Programm die Version schon heruntergeladen bereitsteht.
        /// </summary>
        public bool IsInstallationAvailable(Guid programId, string destinationVersion)
        {
            // Versions are compared after both pass through UpdateManager.GetVersionNumber, not as
            // raw strings. The first matching finished job ends the search.
            foreach (DownloadJobRow job in FinishedJobs())
                if (job.ApplicationId == programId && UpdateManager.GetVersionNumber(job.Version) == UpdateManager.GetVersionNumber(destinationVersion))
                    return true;
            return false;
        }

        public bool InstallPackages(Guid programId, Guid settingsId)
        {
            // Resolves the job id for the pair and installs only if that job has finished
            // downloading. A missing or unfinished job returns false without any status change.
            DownloadJobRow job = DbAccess.Download.GetDownloadJobByApplicationSettingsIds(programId, settingsId);
            if (job == null || job.Status != (int)DownloadTypeUpdateClient.DownloadSuccessFinished)
                return false;
            return InstallPackages(programId, settingsId, job.DownloadJobId);
        }

        /// <summary>
        /// Installiert das Paket des Auftrags über das Modul (unter dem gespeicherten
        /// Benutzerkonto, falls eines eingetragen ist), schreibt die Lizenzen, beendet den Auftrag
        /// und liest die Version neu.
        /// </summary>
        public bool InstallPackages(Guid programId, Guid settingsId, Guid downloadJobId)
        {
            bool success = false;
            ProgramModuleBase module = UpdateClientManager.GetModuleByProgramId(programId);
            ApplicationSettingsRow application = DbAccess.Program.GetApplicationSettingsById(programId, settingsId);
            DownloadJobRow job = DbAccess.Download.GetDownloadJobByApplicationSettingsIds(programId, settingsId);
            // The job is re-read by program and settings and must still carry downloadJobId. Any
            // other id returns false before the status is touched.
            if (module == null || application == null || job == null || job.DownloadJobId != downloadJobId)
                return false;
            // This is set before the try, so the program shows as installing for the whole
            // attempt. The final status after the try is written whether or not the try threw.
            SetStatus(programId, settingsId, Status.Installation, "");
            try
            {
                UserAccountsRow account = DbAccess.Settings.GetUserAccount();
                // If a stored account has a user name, the package is installed with that name and
                // the decrypted stored password. Otherwise the module installs without
                // credentials.
                if (account != null && !string.IsNullOrEmpty(account.UserName))
                    success = module.InstallProgramPackage(PackageFile(job), application.InstallationPath, account.UserName,
                        EncDecUserAccountPassword.Decrypt(account.Password, UserAccountManager.DecryptRjandaelPassword("<ENCRYPTION_KEY>")));
                else
                    success = module.InstallProgramPackage(PackageFile(job), application.InstallationPath);
                if (success)
                {
                    // Licenses are gathered from every package of the job, with empty entries
                    // dropped. CreateLicense runs only if at least one remains.
                    List<string> licenses = new List<string>();
                    foreach (DownloadPackageRow package in job.GetDownloadPackageRows())
                        foreach (LicenseRow license in package.GetLicenseRows())
                            if (!string.IsNullOrEmpty(license.License))
                                licenses.Add(license.License);
                    if (licenses.Count > 0)
                        module.CreateLicense(licenses, application.InstallationPath);
                    Statusmanager.AddVerlaufsItem(module.Name + " wurde auf die Version " + job.Version + " aktualisiert");
                    // Removing the job and its announced id after success keeps the reminder and
                    // later checks from offering it again.
                    DbAccess.Download.RemoveDownloadJob(downloadJobId);
                    lock (announcedJobs)
                        announcedJobs.Remove(downloadJobId);
                    UpdateClientManager.RefreshProgramVersions();
                }
                else
                {
                    Statusmanager.AddVerlaufsItem("Die Installation von " + module.Name + " ist fehlgeschlagen");
                }
                Statusmanager.SaveHistory();
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown. The method then returns whatever success
                // held when the exception occurred.
                Logger.Error("Fehler bei der Installation: " + ex);
            }
            // Settings are re-read so the final status carries the version that
            // RefreshProgramVersions set. A failed attempt goes back to ReadyToInstall.
            application = DbAccess.Program.GetApplicationSettingsById(programId, settingsId);
            SetStatus(programId, settingsId, success ? Status.Completed : Status.ReadyToInstall, application.IsCurrentVersionNull() ? "" : application.CurrentVersion);
            return success;
        }

        public void StartInstallationReminder()
        {
            // Creates the timer only once. The first check runs after one interval, not
            // immediately, and every check re-announces all finished jobs.
            if (reminderTimer == null)
                reminderTimer = new Timer(delegate { CheckForInstallations(true); }, null, ErinnerungsZeitspanne, ErinnerungsZeitspanne);
        }

        public void StopInstallationReminder()
        {
            if (reminderTimer != null)
            {
                reminderTimer.Dispose();
                reminderTimer = null;
            }
        }

        private static List<DownloadJobRow> FinishedJobs()
        {
            List<DownloadJobRow> jobs = new List<DownloadJobRow>();
            foreach (ApplicationRow application in DbAccess.Program.GetApplications())
                foreach (ApplicationSettingsRow settings in DbAccess.Program.GetApplicationSettingsByApplicationId(application.ApplicationId))
                {
                    DownloadJobRow job = DbAccess.Download.GetDownloadJobByApplicationSettingsIds(settings.ApplicationId, settings.SettingsId);
                    if (job != null && job.Status == (int)DownloadTypeUpdateClient.DownloadSuccessFinished)
                        jobs.Add(job);
                }
            return jobs;
        }

        private static string PackageFile(DownloadJobRow job)
        {
            DownloadPackageRow[] packages = job.GetDownloadPackageRows();
            // Path and name are joined by plain concatenation, so PackagePath must end with a
            // separator. For example, "C:\cache\" plus "a.pkg" gives "C:\cache\a.pkg".
            return packages.Length == 0 ? "" : packages[0].PackagePath + packages[0].PackageName;
        }

        private static void SetStatus(Guid programId, Guid settingsId, Status status, string currentVersion)
        {
            // Without a main form instance, the status change is dropped silently. The two
            // trailing arguments are always empty strings.
            if (Formmanager.Mainform.Instance != null)
                Formmanager.Mainform.Instance.ChangeProgramStatus(programId, settingsId, status, currentVersion, "", "");
        }
    }
}
