/*
 * Acts as the static hub of the update client's configuration interface: it creates the main
 * configuration window and its dialogs lazily, keeps one instance of each in static fields, and
 * wires their button events to handlers that write settings through DbAccess and then refresh the
 * program list. The first read of ConfigurationForm runs the startup sequence: it loads program
 * modules, sets the installation reminder, auto-registers standard paths, ensures an admin login
 * exists, hooks form events and starts the update-check timer. CheckConfiguration and
 * ShowConfigurationWizard then walk the user through the programs GetWrongConfiguredPrograms
 * returns, one modal settings dialog at a time. The wizzarRunning flag is shared state between the
 * wizard and the save handlers, so that the list is refreshed once after the wizard and not after
 * every dialog.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Rallerel.Gui.IUpdateClientKonfiguration;
using Rallerel.Bl.UpdateClient;
using System.ComponentModel;
using Rallerel.Gui.UpdateClientKonfiguration.Controls;
using Rallerel.Bl.UpdateClient.UpdateMgr;
using Rallerel.Herkules.Kernel;
using Rallerel.Herkules.SharedInterfaces.Network;
using System.Collections.Generic;

namespace Rallerel.Gui.UpdateClientKonfiguration.Managers
{
    public static class Forms
    {

        #region NetworkMessages
        public static MessageRecievedEventHandler MessageHandlerUpdateSettingsChanged = null;
        /// <summary>
        /// Handles a received network message by looking up a download job and an update settings
        /// row; both lookups use ApplicationId and ApplicationSettingsId, which are Guid.Empty at
        /// that point.
        /// </summary>
        public static void NetworkMessageUpdateServiceHandlerMethod(object sender, MessageRecievedEventArgs ea)
        {
            Guid ApplicationSettingsId = Guid.Empty;
            Guid ApplicationId = Guid.Empty;

            Rallerel.Dal.IUpdateClient.UpdateClient.DownloadJobRow dr = Rallerel.Bl.UpdateClient.DbAccess.Download.GetDownloadJobByApplicationSettingsIds(ApplicationId, ApplicationSettingsId);
            Rallerel.Dal.IUpdateClient.ISettings se = (Rallerel.Dal.IUpdateClient.ISettings)Rallerel.Bl.UpdateClient.DbAccess.Settings.GetApplicationUpdateSettingsByApplicationSettingsId(ApplicationId, ApplicationSettingsId);
        }

        public static MessageRecievedEventHandler MessageHandlerUpdateServiceChanged = null;
        #endregion

        /// <summary>
        /// Reminder interval in milliseconds; it is overwritten from the first stored reminder row
        /// when ConfigurationForm is first built.
        /// </summary>
        static double INTERVAL_UPDATE_REMINDER = 120000;
        public static bool IsProgramBlocked = true;
        static UserAccountConfigurationForm _UserAccountConfigurationForm = null;
        /// <summary>
        /// Recreates the form when it is missing or has been disposed, for example after a
        /// non-modal Show was closed by the user.
        /// </summary>
        public static UserAccountConfigurationForm UserAccountConfigurationForm
        {
            get
            {
                if (_UserAccountConfigurationForm == null || _UserAccountConfigurationForm.IsDisposed)
                {
                    _UserAccountConfigurationForm = new UserAccountConfigurationForm();
                }
                // Detaching before attaching keeps exactly one subscription per handler, even
                // though this getter runs on every access, including the four property sets and
                // the Show calls in ShowUserAccountConfigurationForm.
                _UserAccountConfigurationForm.OnSaveUserAccountClicked -= _UserAccountConfigurationForm_OnSaveUserAccountClicked;
                _UserAccountConfigurationForm.OnSaveUserAccountClicked += new OnSaveUserAccountClicked(_UserAccountConfigurationForm_OnSaveUserAccountClicked);

                _UserAccountConfigurationForm.OnDeleteUserAccountClicked -= _UserAccountConfigurationForm_OnDeleteUserAccountClicked;
                _UserAccountConfigurationForm.OnDeleteUserAccountClicked += new OnDeleteUserAccountClicked(_UserAccountConfigurationForm_OnDeleteUserAccountClicked);

                return _UserAccountConfigurationForm;
            }
            set
            {
                _UserAccountConfigurationForm = value;
            }
        }
        public static BackgroundWorker bwCheckNetworkStatus = null;

        static DialogWorkingProgress _StatusDialog = null;
        /// <summary>
        /// Lazily creates the dialog once; unlike the account and settings forms it is not
        /// recreated when disposed.
        /// </summary>
        public static DialogWorkingProgress StatusDialog
        {
            get
            {
                if (_StatusDialog == null)
                {
                    _StatusDialog = new DialogWorkingProgress();
                }
                return _StatusDialog;
            }
            set
            {
                _StatusDialog = value;
            }
        }
        static MainConfigurationForm _ConfigurationForm = null;

        /// <summary>
        /// The first read performs the whole client startup; later reads just return the cached
        /// form, so the order of the steps below matters only once.
        /// </summary>
        public static MainConfigurationForm ConfigurationForm
        {
            get
            {
                try
                {
                    // The field is assigned before the remaining steps run, so if a
                    // NullReferenceException (the only exception caught here) is thrown partway
                    // through, later reads find it non-null and return it without repeating the
                    // setup.
                    if (_ConfigurationForm == null)
                    {
                        Logger.Info("Konfigurationsform wird geladen");
                        _ConfigurationForm = new MainConfigurationForm();
                        // The form is kept minimized and hidden while modules load, so the user
                        // sees no window until ShowMainConfigurationForm is called.
                        _ConfigurationForm.MinimizeBox = true;
                        _ConfigurationForm.WindowState = FormWindowState.Minimized;
                        _ConfigurationForm.Hide();

                        // StatusManager initialisieren, wenn das erste Mal die ConfigurationForm erstellt wird.
                        UpdateManager.UpdateStatusManager = new StatusManager();

                        Logger.Info("Applicationpfad: " + Rallerel.Herkules.Kernel.Kernel.Instance.ApplicationEnvironment.ApplicationPath);
                        ((Rallerel.Herkules.Kernel.ApplicationEnvironment)UpdateClientManager.Kernel.ApplicationEnvironment).ApplicationPath = Rallerel.Herkules.Kernel.Kernel.Instance.ApplicationEnvironment.ApplicationPath;
                        // Modules are loaded and versions refreshed before the reminder and
                        // auto-configuration steps, which depend on the registered programs.
                        UpdateClientManager.LoadAllProgramModulesAndRegister(DongleListManager.DongleInformationList);
                        UpdateClientManager.RefreshProgramVersions();

                        // InstallationReminder einschalten.
                        List<Rallerel.Dal.IUpdateClient.UpdateClient.InstallationReminderRow> reminders = Rallerel.Bl.UpdateClient.DbAccess.Settings.GetInstallationReminders();

                        // A null list means no reminder setting exists yet, so a default of two
                        // hours is stored: new TimeSpan(0, 2, 0, 0, 0) is 0 days and 2 hours,
                        // which is 7,200,000 milliseconds.
                        if (reminders == null)
                        {
                            // In this branch the in-memory ErinnerungsZeitspanne and
                            // INTERVAL_UPDATE_REMINDER are left unchanged before the reminder
                            // starts.
                            Rallerel.Bl.UpdateClient.DbAccess.Settings.InsertInstallationReminderSetting((int)new TimeSpan(0, 2, 0, 0, 0).TotalMilliseconds);
                        }
                        else
                        {
                            // An empty list leaves the interval unchanged; only the first row is
                            // used when several exist.
                            if (reminders.Count > 0)
                            {
                                INTERVAL_UPDATE_REMINDER = reminders[0].TimeInterval;
                                // A stored value of 120000 is mapped to two hours (the TimeSpan
                                // constructor reads days, hours, minutes, seconds, milliseconds);
                                // any other value is taken as milliseconds, e.g. 3600000 gives one
                                // hour.
                                if (INTERVAL_UPDATE_REMINDER == 120000)
                                {
                                    UpdateManager.Installations.ErinnerungsZeitspanne = new TimeSpan(0, 2, 0, 0, 0);
                                }
                                else
                                {
                                    // Convert.ToInt32 rounds the double and throws
                                    // OverflowException above int.MaxValue, which the catch below
                                    // does not handle.
                                    UpdateManager.Installations.ErinnerungsZeitspanne = new TimeSpan(0, 0, 0, 0, Convert.ToInt32(INTERVAL_UPDATE_REMINDER));
                                }
                            }


                        }
                        // Started only after ErinnerungsZeitspanne has been set above, so the
                        // reminder uses the loaded interval.
                        UpdateManager.Installations.StartInstallationReminder();

                        // Nachdem alle Module geladen wurden, Versionsstände der falsch konfigurierten Programme ermitteln.
                        TryAutoconfigForWrongConfiguredProgs();

                        // Formular mit Programmen laden
                        ConfigurationFormManager.RefreshProgramsList(false);

                        // When no admin login row exists, an encrypted default password is
                        // inserted, so the change-password dialog always has a row to work with
                        // after startup.
                        Rallerel.Dal.IUpdateClient.UpdateClient.AdminLoginRow adminLogin = Rallerel.Bl.UpdateClient.DbAccess.Settings.GetAdminLogin();
                        if (adminLogin == null)
                            Rallerel.Bl.UpdateClient.DbAccess.Settings.InsertAdminLoginPassword(EncDecUserAccountPassword.Encrypt("DEFAULT_ADMIN_PASSWORD_PLACEHOLDER", UserAccountManager.DecryptRjandaelPassword("ENCRYPTED_KEY_PLACEHOLDER")));

                        // Handlers are attached only in this one-time block, so each is subscribed
                        // once to the form.
                        _ConfigurationForm.OnInstallPackageClicked += new OnInstallPackageClicked(_ConfigurationForm_OnInstallPackageClicked);
                        _ConfigurationForm.OnChangeAdminPasswordClicked += new OnChangeAdminPasswordClicked(_ConfigurationForm_OnChangeAdminPasswordClicked);
                        _ConfigurationForm.OnRefreshProgramsListClicked += new OnRefreshProgramsListClicked(_ConfigurationForm_OnRefreshProgramsListClicked);
                        _ConfigurationForm.OnChangeReminderTimeIntervalClicked += new OnChangeReminderTimeIntervalClicked(_ConfigurationForm_OnChangeReminderTimeIntervalClicked);

                        Rallerel.Bl.UpdateClient.FormMgr.Formmanager.Mainform.Instance = _ConfigurationForm;
                        // Der Timer startet erst mit registriertem Hauptformular, damit eine sofort fällige Prüfung es findet.
                        UpdateManager.UpdateCheck.StartTimer();

                        // Programm wird gestartet, nachdem alle Settings geprüft wurden
                        _ConfigurationForm.WindowState = FormWindowState.Minimized;
                        // Repeats the hiding after all settings are checked; ShowInTaskbar false
                        // keeps the hidden form out of the taskbar until it is shown.
                        _ConfigurationForm.Hide();
                        _ConfigurationForm.Visible = false;
                        _ConfigurationForm.ShowInTaskbar = false;
                    }
                }
                catch (NullReferenceException nex)
                {
                    Logger.Error("Einstellungsprogramm: Programm wurde möglicherweise beendet und der Zugriff auf die Oberfläche verweigert. " + nex.ToString());
                }

                // Can return null if construction itself threw the caught exception.
                return _ConfigurationForm;
            }
            set
            {
                _ConfigurationForm = value;
            }
        }

        /// <summary>
        /// Runs during startup before the program list is loaded, registering standard installation
        /// paths for programs in the list GetWrongConfiguredPrograms returns.
        /// </summary>
        static void TryAutoconfigForWrongConfiguredProgs()
        {

            List<Rallerel.Dal.IUpdateClient.UpdateClient.ApplicationSettingsRow> wrongConfiguredList = UpdateClientManager.GetWrongConfiguredPrograms();

            bool success = false;

            // Guarantees a user account row exists by inserting one with empty user name, domain
            // and password; the wizard later checks for this row to decide whether to ask for an
            // account.
            Rallerel.Dal.IUpdateClient.UpdateClient.UserAccountsRow ua = Rallerel.Bl.UpdateClient.DbAccess.Settings.GetUserAccount();
            if (ua == null)
            {
                Rallerel.Bl.UpdateClient.DbAccess.Settings.InsertUserAccount("", "", "");
            }

            // Each program's module is looked up by its ApplicationId and registered for its
            // SettingsId; an empty list does nothing.
            foreach (Rallerel.Dal.IUpdateClient.UpdateClient.ApplicationSettingsRow appSettings in wrongConfiguredList)
            {
                Rallerel.Bl.UpdateClient.UpdateClientManager.RegisterStandardAppPath(Rallerel.Bl.UpdateClient.UpdateClientManager.GetModuleByProgramId(appSettings.ApplicationId), appSettings.SettingsId);

            }
        }

        static ProgramUpdateConfigurationForm _UpdateSettingsForm = null;
        /// <summary>
        /// Same null-or-disposed recreation as the user account form, so the wizard can show the
        /// dialog again after it was closed.
        /// </summary>
        public static ProgramUpdateConfigurationForm UpdateSettingsForm
        {
            get
            {
                if (_UpdateSettingsForm == null)
                {
                    _UpdateSettingsForm = new ProgramUpdateConfigurationForm();
                }
                else
                {
                    if (_UpdateSettingsForm.IsDisposed)
                    {
                        _UpdateSettingsForm = new ProgramUpdateConfigurationForm();
                    }
                }

                // The remove-then-add pair keeps the named save handler subscribed once per form
                // instance.
                _UpdateSettingsForm.OnSaveSettingsClicked -= _UpdateSettingsForm_OnSaveSettingsClicked;
                _UpdateSettingsForm.OnSaveSettingsClicked += new OnSaveSettingsClicked(_UpdateSettingsForm_OnSaveSettingsClicked);
                return _UpdateSettingsForm;
            }
            set
            {
                _UpdateSettingsForm = value;
            }
        }

        /// <summary>
        /// Non-modal variant: the ids are set before Show so the form opens on the right program.
        /// </summary>
        public static void ShowUpdateSettingsForm(System.Guid SettingsId, System.Guid ProgramId)
        {
            UpdateSettingsForm.SettingsId = SettingsId;
            UpdateSettingsForm.ProgramId = ProgramId;

            UpdateSettingsForm.Show();

            // The anonymous delegate captures this call's ProgramId and SettingsId and runs in
            // addition to _UpdateSettingsForm_OnSaveSettingsClicked; the getter's remove only
            // detaches the named handler.
            UpdateSettingsForm.OnSaveSettingsClicked +=
                delegate (object sender, OnSaveSettingsClickedEventArgs ea)
                {
                    // A program still in Installation state is marked Completed once its settings
                    // are saved.
                    if (ConfigurationForm.GetProgramStatus(ProgramId, SettingsId) == Status.Installation)
                    {
                        ConfigurationForm.ChangeProgramStatus(UpdateSettingsForm.ProgramId,
                            UpdateSettingsForm.SettingsId, Status.Completed, "", "", "");

                        // During the wizard the list is not refreshed per dialog;
                        // CheckConfiguration refreshes once after the wizard ends.
                        if (!wizzarRunning)
                        {
                            ConfigurationForm.RefreshProgramList();
                        }
                    }
                };
        }
        /// <summary>
        /// Modal variant used by the wizard, so each program's dialog must close before the next
        /// one opens.
        /// </summary>
        public static void ShowUpdateSettingsFormModal(System.Guid SettingsId, System.Guid ProgramId)
        {
            UpdateSettingsForm.SettingsId = SettingsId;
            UpdateSettingsForm.ProgramId = ProgramId;

            // ShowDialog blocks until the dialog closes, so the handler below is attached only
            // after this dialog has been dismissed.
            UpdateSettingsForm.ShowDialog();
            UpdateSettingsForm.OnSaveSettingsClicked +=
                delegate (object sender, OnSaveSettingsClickedEventArgs ea)
                {
                    if (ConfigurationForm.GetProgramStatus(ProgramId, SettingsId) == Status.Installation)
                    {
                        ConfigurationForm.RefreshProgramList();

                    }
                };

        }


        /// <summary>
        /// Reading ConfigurationForm here triggers the full startup on first use; the configuration
        /// check runs after the window is visible so its prompts appear over it.
        /// </summary>
        public static void ShowMainConfigurationForm()
        {
            ConfigurationForm.Visible = true;
            ConfigurationForm.Show();
            CheckConfiguration();
        }
        /// <summary>
        /// Fills the account form with the given values and shows it non-modally, bringing it in
        /// front of other windows and giving it focus.
        /// </summary>
        public static void ShowUserAccountConfigurationForm(Guid UserAccountId, string SelectedUsername, string DomainName, string Password)
        {
            UserAccountConfigurationForm.UserAccountId = UserAccountId;
            UserAccountConfigurationForm.SelectedUsername = SelectedUsername;
            UserAccountConfigurationForm.DomainName = DomainName;
            UserAccountConfigurationForm.Password = Password;
            UserAccountConfigurationForm.Show();
            UserAccountConfigurationForm.BringToFront();
            UserAccountConfigurationForm.SetFocus();
        }
        /// <summary>
        /// ShowDialog blocks, so BringToFront and SetFocus run only after the user has closed the
        /// dialog.
        /// </summary>
        public static void ShowUserAccountConfigurationFormModal(Guid UserAccountId, string SelectedUsername, string DomainName, string Password)
        {
            UserAccountConfigurationForm.UserAccountId = UserAccountId;
            UserAccountConfigurationForm.SelectedUsername = SelectedUsername;
            UserAccountConfigurationForm.DomainName = DomainName;
            UserAccountConfigurationForm.Password = Password;
            UserAccountConfigurationForm.ShowDialog();
            UserAccountConfigurationForm.BringToFront();
            UserAccountConfigurationForm.SetFocus();
        }
        #region
        /// <summary>
        /// Keeps a single account row: if GetUserAccount returns a row it is changed using the id
        /// from the event, otherwise a new row is inserted.
        /// </summary>
        private static void _UserAccountConfigurationForm_OnSaveUserAccountClicked(object sender, OnSaveUserAccountClickedEventArgs ea)
        {
            //// Es wird geprüft, ob es einen Eintrag in der Benutzerkontotabelle gibt. Wenn nicht wird dieser mit Insert angelegt, ansonsten aktuallisiert.
            Rallerel.Dal.IUpdateClient.UpdateClient.UserAccountsRow row = Rallerel.Bl.UpdateClient.DbAccess.Settings.GetUserAccount();

            bool success = false;

            Guid UserAccountId = Guid.Empty;

            if (row != null)
            {
                success = Rallerel.Bl.UpdateClient.DbAccess.Settings.ChangeUserAccount(ea.UserAccountId, ea.SelectedUsername, ea.DomainName, ea.Password);
            }
            else
            {
                // A non-empty id means the insert succeeded; it is written back to the form so a
                // second save updates this row instead of inserting another.
                UserAccountId = DbAccess.Settings.InsertUserAccount(ea.SelectedUsername, ea.DomainName, ea.Password);
                if (UserAccountId != Guid.Empty)
                {
                    success = true;
                    UserAccountConfigurationForm.UserAccountId = UserAccountId;
                }
            }
        }
        /// <summary>
        /// Deletes by the id of the row GetUserAccount returns, not by the id in the event
        /// arguments; nothing happens when no row exists.
        /// </summary>
        private static void _UserAccountConfigurationForm_OnDeleteUserAccountClicked(object sender, OnSaveUserAccountClickedEventArgs ea)
        {
            Rallerel.Dal.IUpdateClient.UpdateClient.UserAccountsRow row = Rallerel.Bl.UpdateClient.DbAccess.Settings.GetUserAccount();
            bool success = false;

            if (row != null)
            {
                success = Rallerel.Bl.UpdateClient.DbAccess.Settings.RemoveUserAccount(row.UserAccountsId);
            }
        }
        #endregion


        static AdminPasswordConfigurationForm _ChangePasswordDialog = null;
        /// <summary>
        /// Created once and reused; closing a form shown with ShowDialog hides it rather than
        /// disposing it, so the same instance can be shown again.
        /// </summary>
        public static AdminPasswordConfigurationForm ChangePasswordDialog
        {
            get
            {
                if (_ChangePasswordDialog == null)
                {
                    _ChangePasswordDialog = new AdminPasswordConfigurationForm();
                }
                return _ChangePasswordDialog;
            }
        }

        static UpdateReminderConfigurationForm _ChangeReminderTimeIntervalDialog = null;
        /// <summary>
        /// Same single reused instance as the password dialog, replaceable through the setter.
        /// </summary>
        public static UpdateReminderConfigurationForm ChangeReminderTimeIntervalDialog
        {
            get
            {
                if (_ChangeReminderTimeIntervalDialog == null)
                {
                    _ChangeReminderTimeIntervalDialog = new UpdateReminderConfigurationForm();
                }
                return _ChangeReminderTimeIntervalDialog;
            }
            set
            {
                _ChangeReminderTimeIntervalDialog = value;
            }
        }

        /// <summary>
        /// Preloads the dialog with the interval from the first stored reminder row; with a null or
        /// empty list the dialog keeps its previous value.
        /// </summary>
        private static void _ConfigurationForm_OnChangeReminderTimeIntervalClicked(object sender, EventArgs ea)
        {
            List<Rallerel.Dal.IUpdateClient.UpdateClient.InstallationReminderRow> reminders = Rallerel.Bl.UpdateClient.DbAccess.Settings.GetInstallationReminders();
            if (reminders != null)
            {
                if (reminders.Count > 0)
                {
                    ChangeReminderTimeIntervalDialog.TimeInterval = reminders[0].TimeInterval;
                }
            }
            // A dialog that is already open is brought to the front instead of being shown a
            // second time, which ShowDialog would reject on a visible form.
            if (ChangeReminderTimeIntervalDialog.Visible)
                ChangeReminderTimeIntervalDialog.BringToFront();
            else
                ChangeReminderTimeIntervalDialog.ShowDialog();
        }


        /// <summary>
        /// Shows the reused password dialog modally, or brings it forward if it is already open.
        /// </summary>
        private static void _ConfigurationForm_OnChangeAdminPasswordClicked(object sender, EventArgs ea)
        {
            AdminPasswordConfigurationForm pDlg = ChangePasswordDialog;
            if (pDlg.Visible)
                pDlg.BringToFront();
            else
                pDlg.ShowDialog();
        }

        #region Refresh

        /// <summary>
        /// Blocks re-entry while a refresh is in progress; it is set and cleared in the same
        /// synchronous call, so it only guards nested clicks during RefreshProgramsList.
        /// </summary>
        static bool IsRefreshing = false;
        private static void _ConfigurationForm_OnRefreshProgramsListClicked(object sender, EventArgs ea)
        {
            if (!IsRefreshing)
            {
                IsRefreshing = true;
                Logger.Info("Einstellungsprogramm: Eine Aktualisierung der Programmliste wurde vom Benutzer gestartet.");
                // The balloon requests a 3000 ms display time and tells the user that protection
                // modules are searched and the list reloaded.
                ConfigurationForm.notifyIcoUpdateClient.ShowBalloonTip(3000, "Updateclient Information",
                  "Die Programmliste wird nun aktualisiert, indem nach verfügbaren Kopierschutzmodulen gesucht wird\nund die Programmliste neu geladen wird!", ToolTipIcon.Info);
                ConfigurationFormManager.RefreshProgramsList(false);
                IsRefreshing = false;
            }
        }

        #endregion

        public static bool ManualUpdateCheck = false;

        /// <summary>
        /// Named save handler: stores the settings and then completes the program's status if it
        /// was waiting in Installation state; null arguments are ignored.
        /// </summary>
        private static void _UpdateSettingsForm_OnSaveSettingsClicked(object sender, OnSaveSettingsClickedEventArgs ea)
        {
            if (ea != null)
            {
                Guid ProgramId = ea.ProgramId, SettingsId = ea.SettingsId;
                bool NeedReboot = false;

                // The settings are registered before the status change, so a Completed program
                // already has its path, time object, schedule and behaviour stored.
                Rallerel.Bl.UpdateClient.UpdateSettingsManager.RegisterProgramSettings(ea.ProgramId, ea.SettingsId, ea.InstallationPath, ea.SelectedTimeObjectValue, ea.SelectedDayTime, ea.UpdBehaviour, ea.InstallationDays);

                if (ConfigurationForm.GetProgramStatus(ProgramId, SettingsId) == Status.Installation)
                {
                    ConfigurationForm.ChangeProgramStatus(ea.ProgramId, ea.SettingsId, Status.Completed, "", "", "");
                }
            }

        }

        /// <summary>
        /// Starts installation of the packages for the chosen program and settings, logs the
        /// SettingsId, then refreshes the list to show the new state.
        /// </summary>
        private static void _ConfigurationForm_OnInstallPackageClicked(object sender, OnInstallPackageClickedEventArgs ea)
        {
            if (ea != null)
            {
                Guid ProgramId = ea.ProgramId, SettingsId = ea.SettingsId;
                bool NeedReboot = false;

                UpdateManager.Installations.InstallPackages(ea.ProgramId, ea.SettingsId);
                Logger.Info("Einstellungsprogramm: Die manuelle Installation wurde vom Benutzer gestartet für SettingsID " + ea.SettingsId.ToString());
                ConfigurationForm.RefreshProgramList();
            }
        }

        private static void _ConfigurationForm_OnDownloadUpdateClicked(object sender, OnDownloadUpdateClickedEventArgs ea)
        {
        }



        #region Settings
        /// <summary>
        /// Returns false when no program needs configuration or the user answers No; otherwise
        /// returns the wizard's result.
        /// </summary>
        public static bool CheckConfiguration()
        {


            // Liste für falsch konfigurierte Programme holen
            List<Rallerel.Dal.IUpdateClient.UpdateClient.ApplicationSettingsRow> wrongConfiguredList
              = Rallerel.Bl.UpdateClient.UpdateClientManager.GetWrongConfiguredPrograms();

            bool success = false;

            // The prompt tells the user it will appear again the next time the form is opened,
            // since it is shown on each ShowMainConfigurationForm call while the list is
            // non-empty.
            if (wrongConfiguredList.Count > 0)
            {
                DialogResult dr = DevExpress.XtraEditors.XtraMessageBox.Show(
                    "Der Updateclient ist noch nicht vollständig konfiguriert,\n" +
                    "wollen Sie jetzt die fehlenden Einstellungen vornehmen?\n\n\n" +
                    "Wenn Sie diesen Dialog mit \"Ja\" bestätigen,\n" +
                    "werden nacheinander Konfigurationsdialoge angezeigt,\n" +
                    "in denen die fehlenden Einstellungen vorgenommen werden können.\n\n" +
                    "Wenn Sie diesen Dialog mit \"Nein\" bestätigen, erscheint dieser beim nächsten\n" +
                    "Öffnen des Einstellungformulars wieder.",
                    "Information zur Konfiguration des Updateclient",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);

                // The refresh follows the wizard because per-dialog refreshes are suppressed while
                // wizzarRunning is set.
                if (dr == DialogResult.Yes)
                {
                    // Assistenten zur Konfigurierung starten
                    success = ShowConfigurationWizard(wrongConfiguredList, true);
                    // Formular refreshen
                    ConfigurationForm.RefreshProgramList();
                }
            }
            return success;
        }
        /// <summary>
        /// True only while ShowConfigurationWizard runs; the non-modal save delegate reads it to
        /// skip list refreshes.
        /// </summary>
        public static bool wizzarRunning = false;
        /// <summary>
        /// Steps through the given programs one modal settings dialog at a time, optionally asking
        /// for a user account first.
        /// </summary>
        private static bool ShowConfigurationWizard(List<Rallerel.Dal.IUpdateClient.UpdateClient.ApplicationSettingsRow> applicationList, bool ShowUserAccountDlgIfNeeded)
        {
            bool success = false;
            try
            {
                // Set inside try so the finally block resets it even if a dialog or database call
                // throws.
                wizzarRunning = true;
                // The account dialog is shown only when no user account row exists and blocks
                // until closed, before the first settings dialog.
                if (ShowUserAccountDlgIfNeeded)
                {
                    Rallerel.Dal.IUpdateClient.UpdateClient.UserAccountsRow ua = Rallerel.Bl.UpdateClient.DbAccess.Settings.GetUserAccount();
                    if (ua == null)
                    {
                        Forms.ShowUserAccountConfigurationFormModal(System.Guid.Empty, "", "", "");
                    }
                }

                // Time objects are loaded once before the loop so every settings dialog can offer
                // them.
                UpdateConfigurationFormManager.LoadAllTimeObjects();
                Rallerel.Dal.IUpdateClient.UpdateClient.SettingsRow appSettingsRow = null;
                Rallerel.Dal.IUpdateClient.UpdateClient.ApplicationRow appRow = null;
                Rallerel.Dal.IUpdateClient.UpdateClient.ApplicationSettingsRow appSettingsRow2 = null;

                // Null entries are skipped; each remaining entry yields exactly one modal dialog.
                foreach (Rallerel.Dal.IUpdateClient.UpdateClient.ApplicationSettingsRow appSettings in applicationList)
                {
                    if (appSettings != null)
                    {
                        // If the first application-settings row has no installation path, the
                        // standard path is registered and the row is read again so the form is
                        // filled with the new path.
                        appSettingsRow = Rallerel.Bl.UpdateClient.DbAccess.Settings.GetApplicationUpdateSettingsByApplicationSettingsId(appSettings.ApplicationId, appSettings.SettingsId);
                        if (appSettingsRow.GetApplicationSettingsRows() != null)
                        {
                            if (appSettingsRow.GetApplicationSettingsRows().Length > 0)
                            {
                                if (string.IsNullOrEmpty(appSettingsRow.GetApplicationSettingsRows()[0].InstallationPath))
                                {
                                    Bl.UpdateClient.UpdateClientManager.RegisterStandardAppPath(Rallerel.Bl.UpdateClient.UpdateClientManager.GetModuleByProgramId(appSettings.ApplicationId), appSettings.SettingsId);
                                    appSettingsRow = Rallerel.Bl.UpdateClient.DbAccess.Settings.GetApplicationUpdateSettingsByApplicationSettingsId(appSettings.ApplicationId, appSettings.SettingsId);
                                }
                            }
                        }
                        // The application row and the application-settings row supply the data for
                        // the form and its title.
                        appRow = Rallerel.Bl.UpdateClient.DbAccess.Program.GetApplicationById(appSettings.ApplicationId);
                        appSettingsRow2 = DbAccess.Program.GetApplicationSettingsById(appSettings.ApplicationId, appSettings.SettingsId);

                        // a) Formular füllen
                        ConfigurationForm.FillSettingsFormular(Bl.UpdateClient.UpdateClientManager.GetModuleByProgramId(appSettings.ApplicationId),
                          appSettingsRow, appRow);

                        // b) Einstellungsformular zeigen
                        UpdateSettingsForm.Text = "";
                        // Title cases: with a serial number, the title cleared just above is
                        // appended to, giving e.g. " für Name mit der Seriennummer 123"; without
                        // one it is "Updateeinstellungen konfigurieren für Name"; with no row it
                        // stays empty.
                        if (appSettingsRow2 != null)
                        {
                            if (!string.IsNullOrEmpty(appSettingsRow2.SerialNumber))
                            {
                                UpdateSettingsForm.Text += " für " + appSettingsRow2.ApplicationRow.Name + " mit der Seriennummer " + appSettingsRow2.SerialNumber;
                            }
                            else
                                UpdateSettingsForm.Text = "Updateeinstellungen konfigurieren für " + appSettingsRow2.ApplicationRow.Name;
                        }

                        // Blocks until the user closes this program's dialog, so the next
                        // iteration starts only afterwards.
                        ShowUpdateSettingsFormModal(appSettings.SettingsId, appSettings.ApplicationId);

                    }
                }
            }
            finally
            {
                // Clearing the flag re-enables per-save list refreshes in the non-modal settings
                // dialog.
                wizzarRunning = false;
            }
            return success;
        }
        #endregion


    }
}
