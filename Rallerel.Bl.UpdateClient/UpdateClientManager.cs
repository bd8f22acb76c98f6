/*
 * Loads program modules through the kernel's module manager and records them in the database via
 * DbAccess: each module's application row, its update settings with a download cache folder, an
 * installation path and the installed version. Module loading copies the files from the Module
 * folder into Moduletemp and loads them from there, while ProgramModules lazily loads from
 * Moduletemp without registering anything. Dongle serial numbers from DongleListManager decide the
 * settings rows a module gets: one per serial, or a single serial-less row when no serial list
 * exists. Query methods split settings rows with a non-zero update behaviour into those lacking an
 * installation path and those whose path exists on disk. RefreshProgramVersions reads each
 * installed version, under a stored user account's identity when one exists.
 */
using System;
using System.Collections.Generic;
using Rallerel.Bl.UpdateClient.FormMgr;
using static Rallerel.Dal.IUpdateClient.UpdateClient;
using Rallerel.UpdateClient;
using Rallerel.Dal.UpdateClient;
using Rallerel.Herkules.Kernel.Modules;
using System.Configuration;
using System.Management;
using Rallerel.Herkules.SharedInterfaces.GUI;
using Rallerel.Herkules.SharedInterfaces.Factorys;
using System.Runtime.InteropServices;
using System.Threading;
using Rallerel.Herkules.SharedInterfaces.Kernel;
using Rallerel.Herkules.SharedInterfaces.Modules;
using System.Security.Principal;

namespace Rallerel.Bl.UpdateClient
{
    /// <summary>
    /// Client activity states; as a plain enum, IsSleeping is 0 and so the default value.
    /// </summary>
    public enum Stati
    {
        IsSleeping,
        IsDownloading,
        IsRequesting,
        IsInstalling,
        InstallationAvailable
    }

    /// <summary>
    /// Manager der den Zugriff auf Einstellungen von Updateclient für das Updatemanagement einschränkt.
    /// </summary>
    public static class UpdateClientManager
    {
        #region fields
        /// <summary>
        /// Cached kernel instance, filled lazily by the Kernel property.
        /// </summary>
        private static Rallerel.Herkules.Kernel.Kernel _Kernel = null;
        /// <summary>
        /// Backing field of ProgramModules; null means not yet loaded, or the last load found no
        /// module manager.
        /// </summary>
        private static List<ProgramModuleBase> _ProgramModules = null;

        private delegate void eInvokeDelegate();

        #endregion

        #region Members

        public static void Start()
        {
            // Only changes the tray icon text; reaching the form through Formmanager creates the
            // main form on the first call.
            Formmanager.Mainform.Instance.ChangeNotifyIconText("Start wird vorbereitet");
        }

        /// <summary>
        /// Das Programm wird registriert falls es noch nicht registriert worden ist. Wenn es schon
        /// bekannt ist wird es anhand der ApplicationId aus den Verwaltungs-Datenbank geholt.
        /// </summary>
        /// <param name="module"></param>
        /// <returns></returns>
        private static bool RegisterModule(ProgramModuleBase module)
        {
            // Returns true only when the application was absent and has just been registered; a
            // null module or an already known application gives false and leaves the database
            // untouched.
            bool RetVal = false;
            ApplicationRow application = null;
            if (module != null)
            {
                application = DbAccess.Program.GetApplicationById(module.ApplicationId);
                if (application == null)
                {
                    DbAccess.Program.RegisterApplication(module.ApplicationId,
                                                         module.Name,
                                                         module.Description);
                    RetVal = true;
                }
            }
            return RetVal;
        }

        private static bool RegisterModule(ProgramModuleBase module, List<DongleInformation> dongleList)
        {
            // Registers the application if unknown, then makes sure update settings exist per
            // dongle serial. The result only reports whether the application row was new, not
            // whether any settings rows were added.
            bool RetVal = false;
            ApplicationRow application = null;
            ApplicationSettingsRow applicationSettings = null;
            SettingsRow settings = null;
            List<String> serialList = null;
            Guid SettingsId = Guid.Empty;
            if (module != null)
            {
                application = DbAccess.Program.GetApplicationById(module.ApplicationId);
                if (application == null)
                {
                    DbAccess.Program.RegisterApplication(module.ApplicationId,
                                                         module.Name,
                                                         module.Description);
                    RetVal = true;
                }
                // Serial numbers of the dongles matching the module's dongle IDs. A non-null but
                // empty list registers no settings; only a null list leads to the serial-less
                // fallback below.
                serialList = DongleListManager.GetSerialNumbersByDongleId(module.DongleIdList, dongleList);
                if (serialList != null)
                {
                    foreach (String serial in serialList)
                    {
                        if (serial != null)
                        {
                            // A serial that already has a settings row is passed on with that row,
                            // so RegisterApplicationSettings only reads it; a missing row makes it
                            // register one for this serial.
                            applicationSettings = DbAccess.Program.GetApplicationSettingsBySerialNumber(serial);
                            RegisterApplicationSettings(module, applicationSettings, ref settings, ref SettingsId, serial);
                        }
                    }
                }
                else
                {
                    //Falls keine Dongle an dem Rechner angeschlossen ist, wird trotzdem überprüft, ob für dieses Programmmodul ein Eintrag in der Verwaltungsdatenbank vorhanden ist.
                    if (DbAccess.Program.GetApplicationSettingsByApplicationId(module.ApplicationId).Count == 0)
                    {
                        // applicationSettings is still null here, so RegisterApplicationSettings
                        // takes its registering branch and creates one settings row with an empty
                        // serial.
                        RegisterApplicationSettings(module, applicationSettings, ref settings, ref SettingsId, "");
                    }
                }
            }
            return RetVal;
        }

        /// <summary>
        /// Es werden aus der Verwaltungs-Datenbank alle in der ApplicationSettings-Table eingetragenen Programme
        /// geholt, bei denen kein InstallationPath gesetzt ist und deren UpdateBehaviour nicht 0 ist.
        /// </summary>
        /// <returns></returns>
        public static List<ApplicationSettingsRow> GetWrongConfiguredPrograms()
        {
            // Collects settings rows with an empty installation path whose update settings exist
            // and have a non-zero UpdateBehaviour; rows whose SettingsRow lookup returns null are
            // left out. A null or empty application list yields an empty list, not null.
            Logger.Info("Prüfe ob alle Programme korrekt konfiguriert sind... ");
            List<ApplicationRow> applications = DbAccess.Program.GetApplications();
            List<ApplicationSettingsRow> applicationSettingsList = null;

            List<ApplicationSettingsRow> retVal = new List<ApplicationSettingsRow>();
            if (applications != null)
            {
                if (applications.Count > 0)
                {
                    for (int i = 0; i < applications.Count; i++)
                    {
                        applicationSettingsList = null;
                        applicationSettingsList = DbAccess.Program.GetApplicationSettingsByApplicationId(applications[i].ApplicationId);
                        if (applicationSettingsList != null)
                        {
                            for (int j = 0; j < applicationSettingsList.Count; j++)
                            {
                                if (string.IsNullOrEmpty(applicationSettingsList[j].InstallationPath))
                                {
                                    // Update settings are looked up by the row's pair of
                                    // application id and settings id.
                                    SettingsRow settings = DbAccess.Settings.GetApplicationUpdateSettingsByApplicationSettingsId(applicationSettingsList[j].ApplicationId, applicationSettingsList[j].SettingsId);
                                    if (settings != null)
                                    {
                                        if (settings.UpdateBehaviour != 0)
                                        {
                                            retVal.Add(applicationSettingsList[j]);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Counterpart of GetWrongConfiguredPrograms: keeps rows whose installation path is set and
        /// exists as a directory, again only with non-zero UpdateBehaviour. A row whose path is set
        /// but no longer exists appears in neither list.
        /// </summary>
        public static List<ApplicationSettingsRow> LoadProperConfiguredPrograms()
        {
            List<ApplicationRow> applications = DbAccess.Program.GetApplications();
            List<ApplicationSettingsRow> applicationSettingsList = null;

            List<ApplicationSettingsRow> retVal = new List<ApplicationSettingsRow>();
            if (applications != null)
            {
                if (applications.Count > 0)
                {
                    for (int i = 0; i < applications.Count; i++)
                    {
                        applicationSettingsList = null;
                        applicationSettingsList = DbAccess.Program.GetApplicationSettingsByApplicationId(applications[i].ApplicationId);
                        if (applicationSettingsList != null)
                        {
                            for (int j = 0; j < applicationSettingsList.Count; j++)
                            {
                                if (!string.IsNullOrEmpty(applicationSettingsList[j].InstallationPath))
                                {
                                    // Directory.Exists also returns false for an inaccessible or
                                    // invalid path, so such rows are dropped too.
                                    if (System.IO.Directory.Exists(applicationSettingsList[j].InstallationPath))
                                    {
                                        SettingsRow settings = DbAccess.Settings.GetApplicationUpdateSettingsByApplicationSettingsId(applicationSettingsList[j].ApplicationId, applicationSettingsList[j].SettingsId);
                                        if (settings != null)
                                        {
                                            if (settings.UpdateBehaviour != 0)
                                            {
                                                retVal.Add(applicationSettingsList[j]);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Creates update settings when applicationSettings is null; otherwise it only reads the
        /// existing settings into the ref parameter settings, and only when an installation path is
        /// set. After registration, SettingsId holds the new row's id for the caller.
        /// </summary>
        private static void RegisterApplicationSettings(ProgramModuleBase module, ApplicationSettingsRow applicationSettings, ref SettingsRow settings, ref Guid SettingsId, string serial)
        {
            if (applicationSettings == null)
            {
                if (module.UpdateSettings.DailyUpdate)
                {
                    // The row is first registered with a placeholder cache path, because
                    // CreateCachePath is called with the new SettingsId; the next call then
                    // rewrites the same settings with the real cache path. The daily branch passes
                    // the DailyUpdate flag where the weekly branch passes WeekDayUpdate as an int.
                    SettingsId = DbAccess.Settings.RegisterApplicationUpdateSettings(module.ApplicationId, module.UpdateSettings.DailyUpdate, (int)module.UpdateSettings.UpdateBehaviour, module.UpdateSettings.CheckForUpdateTime, "\\", module.WebserviceAdresses, module.UpdateSettings.InstallationDays);
                    module.UpdateSettings.PackagesCachePath = CreateCachePath(module.ApplicationId, SettingsId);
                    DbAccess.Settings.ChangeApplicationUpdateSettings(module.ApplicationId, SettingsId, module.UpdateSettings.DailyUpdate, (int)module.UpdateSettings.UpdateBehaviour, module.UpdateSettings.CheckForUpdateTime, module.UpdateSettings.PackagesCachePath, module.UpdateSettings.InstallationDays);
                }
                else
                {
                    SettingsId = DbAccess.Settings.RegisterApplicationUpdateSettings(module.ApplicationId, (int)module.UpdateSettings.WeekDayUpdate, (int)module.UpdateSettings.UpdateBehaviour, module.UpdateSettings.CheckForUpdateTime, "\\", module.WebserviceAdresses, module.UpdateSettings.InstallationDays);
                    module.UpdateSettings.PackagesCachePath = CreateCachePath(module.ApplicationId, SettingsId);
                    DbAccess.Settings.ChangeApplicationUpdateSettings(module.ApplicationId, SettingsId, (int)module.UpdateSettings.WeekDayUpdate, (int)module.UpdateSettings.UpdateBehaviour, module.UpdateSettings.CheckForUpdateTime, module.UpdateSettings.PackagesCachePath, module.UpdateSettings.InstallationDays);
                }
                if (applicationSettings == null)
                {
                    // The serial is assigned before the cleanup, so the new row already carries a
                    // non-empty serial when the first serial-less row of this application is
                    // removed; with an empty serial nothing is removed.
                    DbAccess.Program.ChangeApplicationSerialNumber(module.ApplicationId, SettingsId, serial);
                    if (!string.IsNullOrEmpty(serial))
                    {
                        DeleteSerialNeededProgramWhichWasReggedWithoutSerialByProgramId(module.ApplicationId);
                    }
                }

            }
            else
            {
                if (!string.IsNullOrEmpty(applicationSettings.InstallationPath))
                {
                    // An existing row without an installation path leaves settings as the caller
                    // passed it.
                    settings = DbAccess.Settings.GetApplicationUpdateSettingsByApplicationSettingsId(module.ApplicationId, applicationSettings.SettingsId);
                    if (settings != null)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Removes at most one settings row, the first of the application whose SerialNumber is
        /// null or empty. Returns the removal result, or false when the application is unknown or
        /// every row has a serial.
        /// </summary>
        public static bool DeleteSerialNeededProgramWhichWasReggedWithoutSerialByProgramId(Guid ProgramId)
        {
            ApplicationRow program = DbAccess.Program.GetApplicationById(ProgramId);
            bool retVal = false;
            if (program != null)
            {
                if (program.GetApplicationSettingsRows() != null)
                {
                    for (int j = 0; j < program.GetApplicationSettingsRows().Length; j++)
                    {
                        if (string.IsNullOrEmpty(program.GetApplicationSettingsRows()[j].SerialNumber))
                        {
                            retVal = DbAccess.Settings.RemoveApplicationUpdateSettings(program.ApplicationId, program.GetApplicationSettingsRows()[j].SettingsId);
                            break;
                        }
                    }
                }
            }
            return retVal;
        }

        public static Guid RegisterStandardAppPath(ProgramModuleBase module, Guid SettingsId)
        {
            // Stores the standard directory as the installation path of the given settings only
            // when it is non-empty and the module's CheckProgramInstallationPath accepts it;
            // SettingsId is returned unchanged in every case.
            if (!String.IsNullOrEmpty(module.UpdateSettings.StandardApplicationDir))
            {
                string applicationDir = null;
try
{
    // An exception while reading the property is discarded, leaving applicationDir null for the
    // check below.
    applicationDir = module.UpdateSettings.StandardApplicationDir;
}
catch (Exception ex)
{
    ex.ToString();
}

                if (module.CheckProgramInstallationPath(applicationDir))
                {
                    DbAccess.Program.ChangeApplicationInstallationPath(module.ApplicationId, SettingsId, applicationDir);
                }
            }
            return SettingsId;
        }

        /// <summary>
        /// Es werden die Module anhand der vorhandenen Module-Dlls erzeugt.
        /// </summary>
        /// <param name="dongleList"></param>
        /// <returns></returns>
        public static List<ProgramModuleBase> LoadAllProgramModulesAndRegister(List<DongleInformation> dongleList)
        {
            // Null is returned when the kernel has no module manager; otherwise a list of the
            // loaded modules, each registered with the given dongle list. The list is not stored
            // in ProgramModules.
            List<ProgramModuleBase> retVal = null;
            try
            {
                UserAccountsRow userAccount = DbAccess.Settings.GetUserAccount();
                if (Kernel.ModuleManager != null)
                {
                    ModuleManager modMgr = (ModuleManager)Kernel.ModuleManager;
                    retVal = new List<ProgramModuleBase>();
                    // Example: ApplicationPath C:\App becomes C:\App\, exception logs go to
                    // C:\App\Bugs, module files are read from C:\App\Module and loaded from
                    // C:\App\Moduletemp\.
                    modMgr.BasePath = Kernel.ApplicationEnvironment.ApplicationPath;
                    if (!modMgr.BasePath.EndsWith("\\"))
                    {
                        modMgr.BasePath += "\\";
                    }
                    Kernel.ExceptionManager.LogPath = modMgr.BasePath + "Bugs";
                    try
                    {                        
                        // An ArgumentException from AddFormManager is ignored so loading
                        // continues.
                        Kernel.AddFormManager(new Rallerel.Herkules.Designs.DevExpressFormManager(Kernel), DisplayType.DevExpress);
                    }
                    catch (ArgumentException ex)
                    {
                        ex.ToString();
                    }



                     // BasePath keeps the source folder without a trailing backslash, while
                     // modMgr.BasePath gets temp\ appended, naming the sibling folder Moduletemp
                     // rather than a subfolder of Module.
                     string BasePath = modMgr.BasePath = modMgr.BasePath + "Module";

                     modMgr.BasePath += "temp\\";
                     Logger.Info("Updatemodulepfad: " + modMgr.BasePath);
                     try
                     {
                         if (!System.IO.Directory.Exists(modMgr.BasePath))
                         {
                             System.IO.Directory.CreateDirectory(modMgr.BasePath);
                         }
                         // Only top-level files of Module are copied, each overwriting an existing
                         // copy; a failing file is logged and the rest are still copied. A missing
                         // Module folder makes GetFiles throw, which the outer catch logs, leaving
                         // Moduletemp as it was.
                         System.IO.DirectoryInfo directory = new System.IO.DirectoryInfo(BasePath);
                         System.IO.FileInfo[] files = directory.GetFiles();
                         foreach (System.IO.FileInfo file in files)
                         {
                             try
                             {
                                 string fileName = System.IO.Path.GetFileName(file.FullName);
                                 file.CopyTo(modMgr.BasePath + fileName, true);
                             }
                             catch (Exception ex)
                             {
                                 Logger.Error("Updatemodule konnte nicht in das temporäre Verzeichnis kopiert werden. " + ex.ToString());
                             }
                         }
                     }
                     catch (Exception ex)
                     {
                         Logger.Error("Updatemodule konnte nicht in das temporäre Verzeichnis kopiert werden. " + ex.ToString());
                     }


                    // Modules are then loaded from Moduletemp with suffix mdl and no type
                    // restriction.
                    modMgr.ModuleSuffix = "mdl";
                    modMgr.ModuleTypes = ModuleType.Unspecified;
                    
                    try
                    {
                        // An exception from LoadModules is discarded; whatever modMgr.Modules
                        // holds afterwards is still returned and registered.
                        modMgr.LoadModules();
                    }
                    catch (Exception ex)
                    {
                        ex.ToString();
                    }
                    foreach (ProgramModuleBase modul in modMgr.Modules.Values)
                    {
                        if (modul != null)
                        {
                            retVal.Add(modul);
                            // The boolean result of RegisterModule is not used.
                            RegisterModule(modul, dongleList);
                        }
                    }
                }
            }
            finally
            {
            }
            return retVal;
        }

        /// <summary>
        /// Es werden die Module anhand der vorhandenen Module-Dlls erzeugt.
        /// </summary>
        /// <returns></returns>
        public static List<ProgramModuleBase> LoadAllProgramModules()
        {
            // Loads from the same Moduletemp folder as LoadAllProgramModulesAndRegister but copies
            // nothing into it and registers nothing; a folder created here holds no module files.
            // Returns null without a module manager.
            List<ProgramModuleBase> retVal = null;
            if (Kernel.ModuleManager != null)
            {
                ApplicationRow userAccount = DbAccess.Program.GetApplicationById(Guid.Empty);
                ModuleManager modMgr = (ModuleManager)Kernel.ModuleManager;
                retVal = new List<ProgramModuleBase>();
                modMgr.BasePath = Rallerel.Herkules.Kernel.Kernel.Instance.ApplicationEnvironment.ApplicationPath;
                modMgr.BasePath = modMgr.BasePath ;
                if (!modMgr.BasePath.EndsWith("\\"))
                {
                    modMgr.BasePath += "\\";
                }
                Kernel.ExceptionManager.LogPath = modMgr.BasePath + "Bugs";
                modMgr.BasePath += "Moduletemp\\";
                if (!System.IO.Directory.Exists(modMgr.BasePath))
                {
                    System.IO.Directory.CreateDirectory(modMgr.BasePath);
                }

                modMgr.ModuleSuffix = "mdl";
                modMgr.ModuleTypes = ModuleType.Unspecified;
                try
                {
                    modMgr.LoadModules();
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
                foreach (ProgramModuleBase modul in modMgr.Modules.Values)
                {
                    if (modul != null)
                    {
                        retVal.Add(modul);
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Anhand einer ProgramID wird das ProgramModul in der Liste ProgramModules zurückgegeben.
        /// </summary>
        /// <param name="ProgramId"></param>
        /// <returns></returns>
        public static ProgramModuleBase GetModuleByProgramId(Guid ProgramId)
        {
            // Linear search over ProgramModules, which loads the modules on first use; returns the
            // first non-null module with a matching ApplicationId, or null if none matches.
            ProgramModuleBase RetVal = null;
            foreach (ProgramModuleBase module in ProgramModules)
            {
                if (module != null)
                {
                    if (module.ApplicationId == ProgramId)
                    {
                        RetVal = module;
                        break;
                    }
                }
            }
            return RetVal;
        }

        public static string CreateCachePath(Guid ApplicationId, Guid SettingsId)
        {
            // The ApplicationId must belong to a module in ProgramModules, as the Name of the
            // looked-up module is read directly. SettingsId only appears in the log message, so
            // all settings of one module share the folder. Example: ApplicationPath C:\App and
            // module name Foo give C:\App\DownloadCache\Foo\.
            String moduleName = GetModuleByProgramId(ApplicationId).Name;
            String path = Kernel.ApplicationEnvironment.ApplicationPath;
            if (!path.EndsWith("\\"))
            {
                path += "\\";
            }
            path = path + "DownloadCache\\" + moduleName + "\\";
            try
            {
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
                Logger.Info("Businesslogik: Ein Cachepfad wurde für die SettingsID " + SettingsId.ToString() + " erzeugt: " + path);
            }
            catch (Exception ex)
            {
                Logger.Error("Businesslogik: Ein Fehler beim Erzeugen des Cachepfades ist aufgetreten: " + ex.ToString());
                // If the folder cannot be created, the current working directory with a trailing
                // backslash is returned instead.
                path = System.Environment.CurrentDirectory + "\\";
            }
            return path;
        }

        /// <summary>
        /// Aktualisiert die in der Verwaltungs-Datenbank eingetragenen Versionen der installierten Programme.
        /// </summary>
        public static void RefreshProgramVersions()
        {
            // For every loaded module and each of its settings rows with an installation path,
            // reads the installed version and writes it to that row. With a stored user account
            // the read runs under its identity; the finally block reverts it and, if that read
            // gave an empty string, reads again under the process's own identity.
            Impersonation impersonation = null;
            try
            {
                List<ApplicationSettingsRow> applicationSettingsList = null;
                if (ProgramModules != null)
                {
                    String RefreshedVersion;
                    UpdateSettingsBase settings;
                    UserAccountsRow userAccount;
                    foreach (ProgramModuleBase module in ProgramModules)
                    {
                        if (module != null)
                        {
                            applicationSettingsList = DbAccess.Program.GetApplicationSettingsByApplicationId(module.ApplicationId);
                            if (applicationSettingsList != null)
                            {
                                foreach (ApplicationSettingsRow item in applicationSettingsList)
                                {
                                    if (!string.IsNullOrEmpty(item.InstallationPath))
                                    {
                                        RefreshedVersion = "";
                                        settings = UpdateMgr.UpdateManager.GetActiveUpdateSettingsByProgId(module.ApplicationId);
                                        try
                                        {
                                            userAccount = DbAccess.Settings.GetUserAccount();
                                            if (userAccount != null)
                                            {
                                                // The impersonation uses the stored account's user
                                                // name and its password after decryption.
                                                impersonation = new Impersonation(userAccount.UserName, "", EncDecUserAccountPassword.Decrypt(userAccount.Password, UserAccountManager.DecryptRjandaelPassword("<ENCRYPTION_KEY>")));
                                            }
                                            if (impersonation != null)
                                            {
                                                // WindowsIdentity.Impersonate switches the calling
                                                // thread to that token until Revert in the finally
                                                // block.
                                                WindowsIdentity.Impersonate(impersonation.identity.Token);
                                            }
                                            // An exception here is not caught: after the finally
                                            // block has reverted, it leaves the method and the
                                            // remaining rows and modules are skipped.
                                            RefreshedVersion = module.GetCurrentVersion(item.InstallationPath);
                                        }
                                        finally
                                        {
                                            if (impersonation != null)
                                            {
                                                impersonation.Revert();  // Stops impersonation!
                                                if (String.IsNullOrEmpty(RefreshedVersion))
                                                    RefreshedVersion = module.GetCurrentVersion(item.InstallationPath);
                                            }

                                        }
                                        // The logged value comes from a separate read after any
                                        // impersonation was reverted, not from RefreshedVersion;
                                        // an empty RefreshedVersion is still written below.
                                        Logger.Debug("CHANGE PROGRAMMVERSION TO " + module.GetCurrentVersion(item.InstallationPath));
                                        // The version is written against the SettingsId of the
                                        // row being iterated, whose path it was read from.
                                        DbAccess.Program.ChangeApplicationVersion(module.ApplicationId, item.SettingsId, RefreshedVersion);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
            
            }
        }

        public static void RefreshProgramsByCheckingDonglesAndSerials()
        {
            // Refills the dongle information from local dongles and then from dongle services,
            // pausing 0.5 s and 1.5 s, then re-registers each loaded module against
            // DongleListManager.DongleInformationList so serials without settings rows get one.
            DongleListManager.FillDongleInformationListByContactingAllLocalAttachedDongles();
            Thread.Sleep(500);
            DongleListManager.FillDongleInformationListByContactingAllDongleServices();
            Thread.Sleep(1500);
            for (int i = 0; i < ProgramModules.Count; i++)
            {
                UpdateClientManager.RegisterModule(ProgramModules[i], DongleListManager.DongleInformationList);

            }
        }

        /// <summary>
        /// Liefert die Kernel-Instanz
        /// </summary>
        public static Rallerel.Herkules.Kernel.Kernel Kernel
        {
            get
            {
                // Kernel.Instance is fetched once and cached; a null result is fetched again on
                // the next access.
                if (_Kernel == null)
                {
                    _Kernel = Rallerel.Herkules.Kernel.Kernel.Instance;
                }
                return _Kernel;
            }
        }

        /// <summary>
        /// Die Liste der ProgramModule
        /// </summary>
        public static List<ProgramModuleBase> ProgramModules
        {
            get
            {
                // The first read loads modules without registering them; if LoadAllProgramModules
                // returns null, the next read tries again.
                if (_ProgramModules == null)
                {
                    _ProgramModules = LoadAllProgramModules();
                }
                return _ProgramModules;
            }
            private set
            {
                _ProgramModules = value;
            }
        }
        #endregion

        #region LogToFile
        /// <summary>
        /// Eventmeldungen werden in das Logfile geschrieben wobei automatisch eine Zeitmarke hinzufügt wird.
        /// </summary>
        /// <param name="Message">Eventmeldung</param>
        /// <returns></returns>
        public static bool LogToFile(string Message)
        {
            // Appends to UpdLogFile.log in the application folder; the initial c:\ value is
            // replaced before the file is opened. Example: Message abc gives the current local
            // time, then " - abcEOM" and a line break, as EOM follows the message with no
            // separator. Returns true after a write; any exception yields false, and the writer is
            // closed either way.
            bool BoolRetVal = false;
            string MorLog = "c:\\";
            System.IO.StreamWriter SWriter = null;
            try
            {
                MorLog = Kernel.ApplicationEnvironment.ApplicationPath;
                if (!MorLog.EndsWith("\\"))
                {
                    MorLog += "\\";
                }
                MorLog += "UpdLogFile.log";
                SWriter = new System.IO.StreamWriter(MorLog, true);
                if (SWriter != null)
                {
                    SWriter.Write(System.DateTime.Now +" - " +  Message);
                    SWriter.WriteLine("EOM");
                    BoolRetVal = true;
                }
            }
            catch (Exception ex) 
            {
                ex.ToString();
            }
            finally
            {
                if (SWriter != null)
                {
                    SWriter.Close();
                }
            }
            return BoolRetVal;
        }
        #endregion

        #region StopService
        /// <summary>
        /// Der Windowsdienst in in dem Parameter ServiceName und MachineName angegebenen Rechner wird gestoppt.
        /// </summary>
        /// <param name="ServiceName">Name des Dienstes der angehalten werden soll.</param>
        /// <param name="MachineName">Name des Rechners auf dem der Dienst läuft</param>
        public static void StopService(string ServiceName, string MachineName)
        {
        }
        #endregion

    }

    /// <summary>
    /// Numbering continues from the explicit values: Network 3, Batch 4, Service 5,
    /// NetworkClearText 8, NewCredentials 9, matching the Win32 LOGON32_LOGON_* constants.
    /// </summary>
    public enum LogonType
    {

        Interactive = 2,
        Network,
        Batch,
        Service,
        Unlock = 7,
        NetworkClearText,
        NewCredentials
    }

    /// <summary>
    /// Default is 0, the value of the Win32 LOGON32_PROVIDER_DEFAULT constant.
    /// </summary>
    public enum LogonProvider
    {
        Default
    }

    /// <summary>
    /// Each day is its own bit, so days combine: Montag, Mittwoch and Freitag give 1 + 4 + 16 = 21.
    /// </summary>
    [Flags]
    public enum UCWochentage
    {
        Montag = 1,
        Dienstag = 2,
        Mittwoch = 4,
        Donnerstag = 8,
        Freitag = 16,
        Samstag = 32,
        Sonntag = 64
    }

	
}
