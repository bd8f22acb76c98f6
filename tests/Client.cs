/*
 * Builds the fixture for the end-to-end update tests. Client puts an installation of the given
 * version and serial in a scratch application path, copies in the module files, registers VM2000
 * with its update settings, and starts an UpdateServiceStandIn on a fixed port over a catalog
 * inside that path. Tests then Publish packages, Authorize serials, and read back the download job
 * and the history. Dispose stops the listener. Reports replaces the GUI's status and main-form
 * callbacks with a recorder, so a test can ask which calls arrived.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Rallerel.Bl.UpdateClient;
using Rallerel.Bl.UpdateClient.FormMgr;
using Rallerel.Bl.UpdateClient.UpdateMgr;
using Rallerel.Gui.IUpdateClientKonfiguration;
using Rallerel.UpdateClient;
using static Rallerel.Dal.IUpdateClient.UpdateClient;

namespace UpdateClient.Tests
{
    /// <summary>
    /// An update client in a scratch application path with the VM2000 module registered for a
    /// stand-in installation, and the update service stand-in with its catalog.
    /// </summary>
    internal class Client : IDisposable
    {
        /// <summary>
        /// Only one listener can hold this port at a time. A Client must be disposed before another
        /// one is made, and GuiTests starts its own services on the same port.
        /// </summary>
        public const int Port = 8731;

        public readonly string ApplicationPath;
        public readonly string Installation;
        public readonly string Catalog;
        public readonly ProgramModuleBase Module;
        public readonly Guid SettingsId;
        public readonly UpdateService.UpdateServiceStandIn Service;

        public Client(string installedVersion, string serial, int updateBehaviour)
        {
            // Installation returns the installation file's path, and that file's folder becomes
            // the application path everything else goes into.
            Installation = ModuleTests.Installation(installedVersion, serial);
            ApplicationPath = Path.GetDirectoryName(Installation);
            // Overwrite is on, so files already in the Module folder are replaced instead of
            // making File.Copy throw.
            foreach (string file in Directory.GetFiles(ModuleTests.ModuleFolder))
                File.Copy(file, Path.Combine(ApplicationPath, "Module", Path.GetFileName(file)), true);
            File.WriteAllText(Path.Combine(ApplicationPath, "InternetConnection.txt"), "DSL");

            // Find gives null when no module is named VM2000, and the next line then throws, so
            // the fixture fails at once.
            List<ProgramModuleBase> modules = UpdateClientManager.LoadAllProgramModulesAndRegister(DongleListManager.DongleInformationList);
            Module = modules.Find(m => m.Name == "VM2000");
            SettingsId = Rallerel.Bl.UpdateClient.DbAccess.Program.GetApplicationSettingsByApplicationId(Module.ApplicationId)[0].SettingsId;
            // Weekday -1 rather than a day number, check time noon today, and installation days
            // 127: all seven bits, every day, as in ScheduleNow. updateBehaviour comes from the
            // test.
            UpdateSettingsManager.RegisterProgramSettings(Module.ApplicationId, SettingsId, Installation, -1, DateTime.Today.AddHours(12), updateBehaviour, 127);
            // Refreshed after registering, so the versions match the installation just registered.
            UpdateClientManager.RefreshProgramVersions();

            Catalog = Path.Combine(ApplicationPath, "catalog");
            // Evaluate reads index.txt from a folder named after the request's ProgramId, so the
            // folder name is the application id's string form.
            Directory.CreateDirectory(Path.Combine(Catalog, Module.ApplicationId.ToString()));
            Service = new UpdateService.UpdateServiceStandIn(Port, Catalog);
            Service.Start();
        }

        /// <summary>A package with VM2000.EXE of the file version, in the service's catalog as version.</summary>
        public void Publish(string version, string fileVersion, string file)
        {
            string folder = Path.Combine(Catalog, Module.ApplicationId.ToString());
            // Risupd builds a package whose VM2000.EXE has fileVersion. The index line carries the
            // version the service compares and offers, e.g. 52.11.5000.0 for file version
            // 5.2.11.5000 in GuiTests.
            ModuleTests.Risupd("package", Path.Combine(folder, file), fileVersion);
            // Appending keeps earlier packages. The service picks the newest allowed version
            // whatever the line order.
            File.AppendAllText(Path.Combine(folder, "index.txt"), version + " " + file + Environment.NewLine);
        }

        /// <summary>The test's own request to the licence server stand-in.</summary>
        public void Authorize(string serial)
        {
            Service.Authorize(serial);
        }

        public DownloadJobRow Job
        {
            // Read from the database on every get; null while no job exists.
            get { return Rallerel.Bl.UpdateClient.DbAccess.Download.GetDownloadJobByApplicationSettingsIds(Module.ApplicationId, SettingsId); }
        }

        public string History
        {
            get
            {
                string file = Path.Combine(ApplicationPath, Statusmanager.HistoryFileName);
                // Gives empty text until a history has been saved, so Contains checks need no
                // file.
                return File.Exists(file) ? File.ReadAllText(file) : "";
            }
        }

        public void Dispose()
        {
            // Only the listener is stopped; the scratch folder and the registered settings stay.
            Service.Stop();
        }
    }

    /// <summary>Records what the business layer reports to the GUI.</summary>
    internal class Reports : IStatusManager, IMainConfigurationForm
    {
        /// <summary>
        /// Add and Contains lock this list, so a report arriving on another thread never overlaps a
        /// test's read.
        /// </summary>
        public readonly List<string> Calls = new List<string>();

        /// <summary>
        /// Both targets are static, so this recorder stays in place for later tests until something
        /// else is assigned.
        /// </summary>
        public static Reports Install()
        {
            Reports reports = new Reports();
            UpdateManager.UpdateStatusManager = reports;
            Formmanager.Mainform.Instance = reports;
            return reports;
        }

        private void Add(string call) { lock (Calls) Calls.Add(call); }

        public bool Contains(string call) { lock (Calls) return Calls.Contains(call); }

        /// <summary>
        /// Each entry is the call name, some with one argument appended. For example, status
        /// UpdateAvailable is recorded as "Status UpdateAvailable". Tests match these exact
        /// strings.
        /// </summary>
        public void NewUpdateAvailable(Guid programId, Guid settingsId, string currentVersion, string destinationVersion) { Add("NewUpdateAvailable"); }
        public void NoUpdatesFound(Guid ProgramId, Guid SettingsId, string currentVersion) { Add("NoUpdatesFound " + currentVersion); }
        public void NoMaintainceContractFound(Guid programId, string programName) { Add("NoMaintainceContractFound " + programName); }
        public void NoDongleFound(Guid programId, string programName) { Add("NoDongleFound"); }
        public void InstallationAvailable(Guid ProgramId, Guid SettingsId, string currentVersion, string destinationVersion, bool showPopup, bool criticalUpdate, int POPUP_MESSAGE_SHOW_TIME) { Add("InstallationAvailable " + destinationVersion); }
        /// <summary>
        /// Icon text, progress and popups leave no entry.
        /// </summary>
        public void ChangeNotifyIconText(string text) { }
        public void ChangeProgramStatus(Guid programId, Guid settingsId, Status status, string currentVersion, string destinationVersion, string progress) { Add("Status " + status); }
        public void ChangeProgressStatus(Guid settingsId, int progressPercentage) { }
        public void ShowPopupMessage(int timeout, string title, string text) { }
        public void ShowPopUpErrorMessage(int timeout, string title, string text) { }
    }
}
