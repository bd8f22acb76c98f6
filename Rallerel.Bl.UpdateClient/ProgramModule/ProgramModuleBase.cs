/*
 * Declares what the update client needs from each installed program. A module checks the
 * installation path and reports the version, serial number and version limit. It also judges
 * whether a package is critical, installs packages with or without a user account, and writes
 * license files. UpdateSettingsBase holds one program's schedule and behaviour, and the flag enum
 * below encodes that behaviour.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Rallerel.Herkules.SharedInterfaces.Modules;

namespace Rallerel.UpdateClient
{
    /// <summary>
    /// Basis der Programmmodule: ein Modul kennt ein installiertes Programm (Pfad, Version,
    /// Seriennummer, Lizenzdatei) und installiert dessen Updatepakete.
    /// </summary>
    public abstract class ProgramModuleBase : ModuleBase
    {
        #region Funktionen
        public abstract bool CheckProgramInstallationPath(string ProgramInstallationPath);
        /// <summary>
        /// InstallationManager passes the first package of a job here, or an empty string when the
        /// job has no packages.
        /// </summary>
        public abstract bool PackageIsCriticalUpdate(string packagepath);
        public abstract string GetSerialNumber(string installationPath);
        public abstract bool CreateLicense(List<string> Licenses, string ProgramInstallationPath);
        public abstract string GetCurrentVersion(string ProgramInstallationPath);
        /// <summary>
        /// InstallationManager uses this overload when a user account with a user name is stored,
        /// and the two-argument overload otherwise.
        /// </summary>
        public abstract bool InstallProgramPackage(string ProgramPackagePath, string ProgramInstallationPath, string Username, string PassWord);
        public abstract bool InstallProgramPackage(string ProgramPackagePath, string ProgramInstallationPath);
        public abstract Image GetProgramImageFromResource(SizeOfImage imageSize);
        public abstract string GetMaximumVersionAllowed(string ProgramInstallationPath);
        #endregion

        #region Eigenschaften
        public abstract Guid ApplicationId { get; }
        public abstract List<int> DongleIdList { get; }
        public abstract string Description { get; }
        public abstract string Name { get; }
        public abstract UpdateSettingsBase UpdateSettings { get; set; }
        public abstract List<string> WebserviceAdresses { get; }
        #endregion
    }

    /// <summary>
    /// Die Updateeinstellungen eines Programms.
    /// </summary>
    public class UpdateSettingsBase
    {
        public Guid SettingsId { get; set; }
        public DateTime CheckForUpdateTime { get; set; }
        public bool DailyUpdate { get; set; }
        public DayOfWeek WeekDayUpdate { get; set; }
        public string PackagesCachePath { get; set; }
        public UpdateBehaviour UpdateBehaviour { get; set; }
        public bool IsFullyAutomatic { get; set; }
        public int InstallationDays { get; set; }
        public string StandardApplicationDir { get; set; }
    }

    /// <summary>
    /// Updateverhalten: 0 aus, 3 benachrichtigen, 5 nur herunterladen, 9 voll automatisch.
    /// </summary>
    [Flags]
    public enum UpdateBehaviour
    {
        /// <summary>
        /// Every value except None contains the ShowUpdate bit, so HasFlag(ShowUpdate) is true for
        /// all of them. For example, DownloadRequest is 1 | 4 = 5.
        /// </summary>
        None = 0,
        ShowUpdate = 1,
        NotifyUpdateAvailable = ShowUpdate | 2,
        DownloadRequest = ShowUpdate | 4,
        UpdateProgramm = ShowUpdate | 8
    }

    public enum SizeOfImage
    {
        Size16x16,
        Size32x32
    }
}
