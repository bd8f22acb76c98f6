/*
 * Runs the configuration GUI's forms and handlers on one shared installation. Start builds it once
 * into static fields, registers VM2000 and brings up Forms.ConfigurationForm, then sets the
 * kernel's application path to it on every call. The handlers are private, so Handle invokes them
 * by reflection with a null sender inside Dialogs.Answer, and Type writes into private controls.
 * All tests share the static installation and its settings, so what one test saves is still there
 * for the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Rallerel.Bl.UpdateClient;
using Rallerel.Bl.UpdateClient.UpdateMgr;
using Rallerel.Gui.UpdateClientKonfiguration;
using Rallerel.Gui.UpdateClientKonfiguration.Managers;
using Rallerel.UpdateClient;
using Xunit;
using static Rallerel.Dal.IUpdateClient.UpdateClient;

namespace UpdateClient.Tests
{
    /// <summary>The configuration GUI (Rallerel.Gui.UpdateClientKonfiguration) as its handlers run, on one stand-in installation.</summary>
    public class GuiTests
    {
        private static string applicationPath;
        private static string installation;
        private static ProgramModuleBase module;
        private static Guid settingsId;

        /// <summary>The GUI started once, as the plug-in starts it, in a scratch application path.</summary>
        private static void Start()
        {
            // applicationPath also serves as the done-once flag; the other static fields are set
            // in the same branch.
            if (applicationPath == null)
            {
                installation = ModuleTests.Installation("5.2.10.5000", "4711");
                applicationPath = Path.GetDirectoryName(installation);
                foreach (string file in Directory.GetFiles(ModuleTests.ModuleFolder))
                    File.Copy(file, Path.Combine(applicationPath, "Module", Path.GetFileName(file)), true);
                // VM2000 configured with a check due in the minute the GUI starts.
                module = UpdateClientManager.LoadAllProgramModulesAndRegister(DongleListManager.DongleInformationList).Find(m => m.Name == "VM2000");
                // The program's first settings row, as in Client.
                settingsId = DbAccess.Program.GetApplicationSettingsByApplicationId(module.ApplicationId)[0].SettingsId;
                ScheduleNow();
                Rallerel.Bl.UpdateClient.FormMgr.Formmanager.Mainform.Instance = null;
                // The main form instance is cleared before ConfigurationForm is first read, and
                // the assert fails if that read gives no form. The cycle test later sets the
                // instance back to this form.
                Assert.NotNull(Forms.ConfigurationForm);
                UpdateClientManager.RefreshProgramVersions();
            }
            ((Rallerel.Herkules.Kernel.ApplicationEnvironment)Rallerel.Herkules.Kernel.Kernel.Instance.ApplicationEnvironment).ApplicationPath = applicationPath;
        }

        /// <summary>Runs a form's own event handler, answering the dialogs it shows; returns their captions.</summary>
        private static string Handle(object form, string handler, DialogResult answer = DialogResult.OK)
        {
            // A missing handler leaves method null, so the action throws NullReferenceException. A
            // handler's own exception comes out wrapped in TargetInvocationException.
            MethodInfo method = form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic);
            // Captions are joined with "|": no dialog gives "", two give "A|B".
            return string.Join("|", Dialogs.Answer(() => method.Invoke(form, new object[] { null, EventArgs.Empty }), answer));
        }

        /// <summary>
        /// Sets Text on a private control, so the handler reads it as if typed. A wrong field name
        /// throws NullReferenceException.
        /// </summary>
        private static void Type(object form, string field, string text)
        {
            ((Control)form.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Text = text;
        }

        [Fact]
        public void TheMainFormListsTheRegisteredProgram()
        {
            Start();
            MainConfigurationForm main = Forms.ConfigurationForm;
            main.RefreshProgramList();
            // Column 0 holds the name, column 2 the version name (V52R11 after the cycle test's
            // update), column 4 the status text.
            ListView list = (ListView)typeof(MainConfigurationForm).GetField("lvPrograms", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
            Assert.Equal("VM2000", list.Items[0].Text);
            Assert.StartsWith("V52R1", list.Items[0].SubItems[2].Text);
            // The status set here must show as its German text in column 4 and be read back by
            // GetProgramStatus for this program and settings pair.
            main.ChangeProgramStatus(module.ApplicationId, settingsId, Rallerel.Gui.IUpdateClientKonfiguration.Status.UpdateAvailable, "", "52.11.5000.0", "");
            Assert.Equal("Update verfügbar", list.Items[0].SubItems[4].Text);
            Assert.Equal(Rallerel.Gui.IUpdateClientKonfiguration.Status.UpdateAvailable, main.GetProgramStatus(module.ApplicationId, settingsId));
        }

        [Fact]
        public void SavingAProgramsUpdateSettingsStoresThem()
        {
            Start();
            UpdateConfigurationFormManager.LoadAllTimeObjects();
            ProgramUpdateConfigurationForm form = Forms.UpdateSettingsForm;
            form.ProgramId = module.ApplicationId;
            form.SettingsId = settingsId;
            // A path under the application folder that doesn't exist. OK must show one Hinweis
            // dialog and leave both DialogResult None and the path unchanged.
            form.InstallationPath = Path.Combine(applicationPath, "fehlt");
            form.DialogResult = DialogResult.None;
            Control ok = (Control)form.GetType().GetField("btnOk", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            // OnClick runs on the button itself, so whatever its Click event is wired to runs, not
            // just btnOk_Click.
            MethodInfo click = typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic);
            Assert.Equal("Hinweis", string.Join("|", Dialogs.Answer(() => click.Invoke(ok, new object[] { EventArgs.Empty }))));
            Assert.Equal(DialogResult.None, form.DialogResult);
            Assert.Equal(Path.Combine(applicationPath, "fehlt"), form.InstallationPath);

            form.InstallationPath = installation;
            // The weekday is given as its DayOfWeek number (Tuesday 2) and reads back in
            // WeekdayUpdate, with DailyUpdate false.
            form.SelectedTimeObjectValue = (int)DayOfWeek.Tuesday;
            form.SelectedDayTime = new DateTime(2000, 1, 1, 14, 30, 0);
            form.UpdBehaviour = 3;
            // The OR of the two flags is stored and read back as 17.
            form.InstallationDays = (int)(UCWochentage.Montag | UCWochentage.Freitag);
            // With an existing installation path the save shows no dialog, hence "".
            Assert.Equal("", Handle(form, "btnOk_Click"));

            SettingsRow settings = DbAccess.Settings.GetApplicationUpdateSettingsByApplicationSettingsId(module.ApplicationId, settingsId);
            Assert.False(settings.DailyUpdate);
            Assert.Equal((int)DayOfWeek.Tuesday, settings.WeekdayUpdate);
            Assert.Equal(14, settings.CheckForUpdateTime.Hour);
            Assert.Equal(3, settings.UpdateBehaviour);
            Assert.Equal(17, settings.InstallationDays);
            Assert.Equal(installation, DbAccess.Program.GetApplicationSettingsById(module.ApplicationId, settingsId).InstallationPath);
        }

        [Fact]
        public void TheInstallationAccountIsSavedAndDeleted()
        {
            Start();
            UserAccountsRow empty = DbAccess.Settings.GetUserAccount();
            Forms.ShowUserAccountConfigurationForm(empty.UserAccountsId, empty.UserName, empty.Domain, empty.Password);
            UserAccountConfigurationForm form = Forms.UserAccountConfigurationForm;
            // After Close, the form is fetched from Forms again rather than reused, so the next
            // handlers run on the newly shown form.
            form.Close();
            Forms.ShowUserAccountConfigurationForm(empty.UserAccountsId, empty.UserName, empty.Domain, empty.Password);
            form = Forms.UserAccountConfigurationForm;
            // Removing with empty fields gives the "Löschen fehlgeschlagen!" dialog.
            Assert.Equal("Löschen fehlgeschlagen!", Handle(form, "btnRemove_Click"));

            Type(form, "txtUserName", "updater");
            Type(form, "txtPassword", "Geheim!42");
            Handle(form, "btnOk_Click");
            UserAccountsRow account = DbAccess.Settings.GetUserAccount();
            Assert.Equal("updater", account.UserName);
            // The stored password is encrypted. It decrypts with the key DecryptRjandaelPassword
            // returns for the given text.
            Assert.Equal("Geheim!42", EncDecUserAccountPassword.Decrypt(account.Password, UserAccountManager.DecryptRjandaelPassword("<ENCRYPTION_KEY>")));

            Type(form, "txtUserName", "updater");
            Type(form, "txtPassword", "Geheim!42");
            // Remove asks for confirmation; answering Yes deletes the account, and GetUserAccount
            // then gives null.
            Assert.Equal("Sicherheitsabfrage", Handle(form, "btnRemove_Click", DialogResult.Yes));
            Assert.Null(DbAccess.Settings.GetUserAccount());
        }

        [Fact]
        public void TheDefaultAdminPasswordLogsInAndIsChanged()
        {
            Start();
            const string defaultPassword = "DEFAULT_ADMIN_PASSWORD_PLACEHOLDER";
            // Login checks the DialogResult: No for the wrong password, Yes for the default one.
            Login("falsch", false);
            Login(defaultPassword, true);

            AdminPasswordConfigurationForm change = Forms.ChangePasswordDialog;
            // With empty fields the change is refused as a wrong entry.
            Assert.Equal("Falsche Eingabe!", Handle(change, "btnOk_Click"));
            Type(change, "txtPassword", defaultPassword);
            Type(change, "txtNewPassword", "neu");
            Type(change, "txtNewPasswordConfirm", "neu");
            // Correct old password and a confirmed new one: the Information dialog reports the
            // change.
            Assert.Equal("Information", Handle(change, "btnOk_Click"));
            Type(change, "txtPassword", "neu");
            Type(change, "txtNewPassword", "neu");
            Assert.Equal("Falsche Eingabe!", Handle(change, "btnOk_Click"));

            // After the change the default password is refused and the new one accepted.
            Login(defaultPassword, false);
            Login("neu", true);
        }

        private static void Login(string password, bool accepted)
        {
            // Each login uses a new AdminLogin that is disposed afterwards. An accepted password
            // shows no dialog.
            using (AdminLogin login = new AdminLogin())
            {
                Type(login, "txtPassword", password);
                Assert.Equal(accepted ? "" : "Falsches Passwort!", Handle(login, "btnOk_Click"));
                Assert.Equal(accepted ? DialogResult.Yes : DialogResult.No, login.DialogResult);
            }
        }

        /// <summary>Choosing the menu item of an open dialog again brings it to the front; the client goes on.</summary>
        [Fact]
        public void ASecondOpenOfAnOpenDialogLeavesTheClientRunning()
        {
            Start();
            MethodInfo menu = typeof(MainConfigurationForm).GetMethod("mnuReminder_Click", BindingFlags.Instance | BindingFlags.NonPublic);
            Exception second = null;
            bool open = false;
            // The tick fires inside the modal loop of the first menu call. It records whether the
            // dialog is visible, chooses the menu again while the dialog is open, keeps any
            // exception, and then cancels the dialog so the first call returns.
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                // Stopped at its first tick, so the handler runs only once.
                timer.Stop();
                open = Forms.ChangeReminderTimeIntervalDialog.Visible;
                try
                {
                    menu.Invoke(Forms.ConfigurationForm, new object[] { null, EventArgs.Empty });
                }
                catch (Exception ex)
                {
                    // Kept rather than thrown inside the tick, so the assert below reports it
                    // after the first call returns.
                    second = ex;
                }
                Forms.ChangeReminderTimeIntervalDialog.DialogResult = DialogResult.Cancel;
            };
            timer.Start();
            // Blocks in the dialog's modal loop until the tick sets Cancel.
            menu.Invoke(Forms.ConfigurationForm, new object[] { null, EventArgs.Empty });
            timer.Dispose();
            Assert.True(open);
            Assert.Null(second);
        }

        /// <summary>The check scheduled for the minute the GUI started ran (Start schedules it).</summary>
        [Fact]
        public void ACheckDueAtStartRuns()
        {
            Start();
            string history = Path.Combine(applicationPath, Statusmanager.HistoryFileName);
            // Start scheduled a check for its own minute. The timer's check must write "Stelle
            // Updateanfrage" to the history before WaitFor's limit of 30.
            Assert.True(Output.WaitFor(() => File.Exists(history) && File.ReadAllText(history).Contains("Stelle Updateanfrage"), 30));

            // A stopped timer checks again once started (the service's answer ends the check with the history saved).
            UpdateManager.UpdateCheck.StopTimer();
            // Deleting the history ensures only the restarted timer's check can write the text
            // again.
            File.Delete(history);
            ScheduleNow();
            // A service over an empty catalog on the shared port. The finally stops it, so the
            // port is free again for Client and the cycle test.
            UpdateService.UpdateServiceStandIn service = new UpdateService.UpdateServiceStandIn(Client.Port, Directory.CreateDirectory(Path.Combine(applicationPath, "catalog")).FullName);
            service.Start();
            try
            {
                UpdateManager.UpdateCheck.StartTimer();
                Assert.True(Output.WaitFor(() => File.Exists(history) && File.ReadAllText(history).Contains("Stelle Updateanfrage"), 30));
            }
            finally
            {
                service.Stop();
            }
        }

        /// <summary>The update cycle from the scheduled check to the new version, as the running program does it.</summary>
        [Fact]
        public void TheUpdateCycleRunsFromTheScheduledCheckToTheNewVersion()
        {
            Start();
            Rallerel.Bl.UpdateClient.FormMgr.Formmanager.Mainform.Instance = Forms.ConfigurationForm;
            // A real StatusManager replaces any Reports recorder from other tests, so the GUI's
            // own status handling and dialogs run.
            UpdateManager.UpdateStatusManager = new StatusManager();
            string catalog = Path.Combine(applicationPath, "catalog");
            string programFolder = Path.Combine(catalog, module.ApplicationId.ToString());
            Directory.CreateDirectory(programFolder);
            // The package's file version 5.2.11.5000 is listed as 52.11.5000.0. The service's
            // maximum check turns its major and minor into "52" + "11" = 5211.
            ModuleTests.Risupd("package", Path.Combine(programFolder, "V52R11.zip"), "5.2.11.5000");
            File.WriteAllText(Path.Combine(programFolder, "index.txt"), "52.11.5000.0 V52R11.zip\n");
            UpdateService.UpdateServiceStandIn service = new UpdateService.UpdateServiceStandIn(Client.Port, catalog);
            service.Start();
            try
            {
                // TimerAlarm is invoked directly, so the check runs at once. ScheduleNow first
                // makes the settings due in this minute.
                MethodInfo alarm = typeof(UpdateCheckTimeManager).GetMethod("TimerAlarm", BindingFlags.Instance | BindingFlags.NonPublic);
                string history = Path.Combine(applicationPath, Statusmanager.HistoryFileName);

                ScheduleNow();
                alarm.Invoke(UpdateManager.UpdateCheck, new object[] { null });
                // Serial 4711 isn't authorized yet. The history gets "Sie sind nicht autorisiert",
                // no download job is made, and the service log shows the installation id was
                // registered.
                Assert.True(Output.WaitFor(() => File.Exists(history) && File.ReadAllText(history).Contains("Sie sind nicht autorisiert"), 30));
                Assert.Null(DbAccess.Download.GetDownloadJobByApplicationSettingsIds(module.ApplicationId, settingsId));
                Assert.Contains("registered " + UpdateManager.Registration.InstallationId, File.ReadAllText(Path.Combine(catalog, "service.log")));

                // From now on Evaluate authorizes 4711 and offers V52R11.zip, the newest entry
                // above the installed version.
                service.Authorize("4711");
                // The second check runs inside Dialogs.Answer, so the Updateinstallation dialog is
                // accepted. DoEvents in the wait pumps messages, letting that timer and the GUI
                // run on this thread.
                List<string> dialogs = Dialogs.Answer(delegate
                {
                    ScheduleNow();
                    alarm.Invoke(UpdateManager.UpdateCheck, new object[] { null });
                    Assert.True(Output.WaitFor(delegate
                    {
                        Application.DoEvents();
                        // The cycle counts as done when the stored current version becomes V52R11.
                        return DbAccess.Program.GetApplicationSettingsById(module.ApplicationId, settingsId).CurrentVersion == "V52R11";
                    }, 60));
                });
                Assert.Contains("Updateinstallation", dialogs);
                // Once installed, no download job remains.
                Assert.Null(DbAccess.Download.GetDownloadJobByApplicationSettingsIds(module.ApplicationId, settingsId));
                ListView list = (ListView)typeof(MainConfigurationForm).GetField("lvPrograms", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Forms.ConfigurationForm);
                // The list's version column updates later, hence a wait of its own.
                Assert.True(Output.WaitFor(() => list.Items[0].SubItems[2].Text == "V52R11", 10));
            }
            finally
            {
                service.Stop();
            }
        }

        /// <summary>Weekly on today at this minute, fully automatic, installations on every day.</summary>
        private static void ScheduleNow()
        {
            // From second 50 on, the 11 s sleep moves into the next minute, so the registered time
            // and the due check share one minute: 12:00:55 becomes 12:01:06.
            if (DateTime.Now.Second >= 50)
                System.Threading.Thread.Sleep(11000);
            UpdateSettingsManager.RegisterProgramSettings(module.ApplicationId, settingsId, installation, (int)DateTime.Now.DayOfWeek, DateTime.Now, 9, 127);
        }

        [Fact]
        public void ASavedReminderIntervalReachesTheInstallationReminder()
        {
            Start();
            UpdateReminderConfigurationForm form = Forms.ChangeReminderTimeIntervalDialog;
            // 5 × 60000 = 300000 ms is stored as such and read back by the installation reminder
            // as a five-minute TimeSpan.
            form.TimeInterval = 5 * 60000;
            Handle(form, "btnOk_Click");
            Assert.Equal(TimeSpan.FromMinutes(5), UpdateManager.Installations.ErinnerungsZeitspanne);
            Assert.Equal(300000, DbAccess.Settings.GetInstallationReminders()[0].TimeInterval);
        }
    }
}
