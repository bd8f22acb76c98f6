using System;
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
    /// <summary>The configuration GUI (005) as its handlers run, on one stand-in installation.</summary>
    public class GuiTests
    {
        private static string applicationPath;
        private static string installation;
        private static ProgramModuleBase module;
        private static Guid settingsId;

        /// <summary>The GUI started once, as the plug-in starts it, in a scratch application path.</summary>
        private static void Start()
        {
            if (applicationPath == null)
            {
                installation = ModuleTests.Installation("5.2.10.5000", "4711");
                applicationPath = Path.GetDirectoryName(installation);
                foreach (string file in Directory.GetFiles(ModuleTests.ModuleFolder))
                    File.Copy(file, Path.Combine(applicationPath, "Module", Path.GetFileName(file)), true);
                Assert.NotNull(Forms.ConfigurationForm);
                module = UpdateClientManager.GetModuleByProgramId(DbAccess.Program.GetApplications()[0].ApplicationId);
                settingsId = DbAccess.Program.GetApplicationSettingsByApplicationId(module.ApplicationId)[0].SettingsId;
                DbAccess.Program.ChangeApplicationInstallationPath(module.ApplicationId, settingsId, installation);
                UpdateClientManager.RefreshProgramVersions();
            }
            ((Rallerel.Herkules.Kernel.ApplicationEnvironment)Rallerel.Herkules.Kernel.Kernel.Instance.ApplicationEnvironment).ApplicationPath = applicationPath;
        }

        /// <summary>Runs a form's own event handler, answering the dialogs it shows; returns their captions.</summary>
        private static string Handle(object form, string handler, DialogResult answer = DialogResult.OK)
        {
            MethodInfo method = form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic);
            return string.Join("|", Dialogs.Answer(() => method.Invoke(form, new object[] { null, EventArgs.Empty }), answer));
        }

        private static void Type(object form, string field, string text)
        {
            ((Control)form.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Text = text;
        }

        [Fact]
        public void TheMainFormListsTheRegisteredProgram()
        {
            Start();
            MainConfigurationForm main = Forms.ConfigurationForm;
            Assert.Equal("VM2000", DbAccess.Program.GetApplicationById(module.ApplicationId).Name);
            Assert.Equal("V52R10", DbAccess.Program.GetApplicationSettingsById(module.ApplicationId, settingsId).CurrentVersion);
            main.RefreshProgramList();
            ListView list = (ListView)typeof(MainConfigurationForm).GetField("lvPrograms", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
            Assert.Equal("VM2000", list.Items[0].Text);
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
            form.InstallationPath = Path.Combine(applicationPath, "fehlt");
            Assert.Equal("Hinweis", Handle(form, "btnOk_Click"));

            form.InstallationPath = installation;
            form.SelectedTimeObjectValue = (int)DayOfWeek.Tuesday;
            form.SelectedDayTime = new DateTime(2000, 1, 1, 14, 30, 0);
            form.UpdBehaviour = 3;
            form.InstallationDays = (int)(UCWochentage.Montag | UCWochentage.Freitag);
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
            Assert.Equal("Löschen fehlgeschlagen!", Handle(form, "btnRemove_Click"));

            Type(form, "txtUserName", "updater");
            Type(form, "txtPassword", "Geheim!42");
            Handle(form, "btnOk_Click");
            UserAccountsRow account = DbAccess.Settings.GetUserAccount();
            Assert.Equal("updater", account.UserName);
            Assert.Equal("Geheim!42", EncDecUserAccountPassword.Decrypt(account.Password, UserAccountManager.DecryptRjandaelPassword("<ENCRYPTION_KEY>")));

            Type(form, "txtUserName", "updater");
            Type(form, "txtPassword", "Geheim!42");
            Assert.Equal("Sicherheitsabfrage", Handle(form, "btnRemove_Click", DialogResult.Yes));
            Assert.Null(DbAccess.Settings.GetUserAccount());
        }

        [Fact]
        public void TheAdminPasswordIsChangedAndLogsIn()
        {
            Start();
            AdminLoginRow admin = DbAccess.Settings.GetAdminLogin();
            DbAccess.Settings.ChangeAdminLogin(admin.AdminLoginId, EncDecUserAccountPassword.Encrypt("alt", UserAccountManager.DecryptRjandaelPassword("ENCRYPTED_KEY_PLACEHOLDER")));

            AdminPasswordConfigurationForm change = Forms.ChangePasswordDialog;
            Assert.Equal("Falsche Eingabe!", Handle(change, "btnOk_Click"));
            Type(change, "txtPassword", "alt");
            Type(change, "txtNewPassword", "neu");
            Type(change, "txtNewPasswordConfirm", "neu");
            Assert.Equal("Information", Handle(change, "btnOk_Click"));

            using (AdminLogin login = new AdminLogin())
            {
                Type(login, "txtPassword", "alt");
                Assert.Equal("Falsches Passwort!", Handle(login, "btnOk_Click"));
                Assert.Equal(DialogResult.No, login.DialogResult);
                Type(login, "txtPassword", "neu");
                Handle(login, "btnOk_Click");
                Assert.Equal(DialogResult.Yes, login.DialogResult);
            }
        }

        [Fact]
        public void ASavedReminderIntervalReachesTheInstallationReminder()
        {
            Start();
            UpdateReminderConfigurationForm form = Forms.ChangeReminderTimeIntervalDialog;
            form.TimeInterval = 5 * 60000;
            Handle(form, "btnOk_Click");
            Assert.Equal(TimeSpan.FromMinutes(5), UpdateManager.Installations.ErinnerungsZeitspanne);
            Assert.Equal(300000, DbAccess.Settings.GetInstallationReminders()[0].TimeInterval);
        }
    }
}
