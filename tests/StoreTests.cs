/*
 * Checks that what DbAccess writes to the local store is kept in the store file. Each test writes
 * with one scratch folder as the kernel's application path, then switches the kernel to a second
 * scratch folder, copies the store file UpdateClientStore.FileName across and reads everything
 * back through the same static helpers. The copy follows all writes and the reads follow the path
 * change, so only data that reached the file can pass.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Rallerel.Bl.UpdateClient;
using static Rallerel.Bl.UpdateClient.DbAccess;
using Rallerel.Dal.UpdateClient;
using Xunit;
using static Rallerel.Dal.IUpdateClient.UpdateClient;

namespace UpdateClient.Tests
{
    /// <summary>The local store (Rallerel.Dal.IUpdateClient) through DbAccess (Rallerel.Bl.UpdateClient).</summary>
    public class StoreTests
    {
        [Fact]
        public void ARegisteredProgramIsFoundAgainAfterTheStoreIsReopened()
        {
            string first = Output.UseScratchApplicationPath();
            Guid programId = Guid.NewGuid();
            Program.RegisterApplication(programId, "VM2000", "Warenwirtschaft");
            Guid settingsId = Settings.RegisterApplicationUpdateSettings(programId, (int)DayOfWeek.Tuesday, 5, new DateTime(1, 1, 1, 12, 0, 0), "/cache/",
                new List<string> { "http://127.0.0.1:1/a.asmx", "http://127.0.0.1:2/b.asmx" }, 127);
            // Path and serial are attached to the settings row created above, which is why its id
            // is kept and passed on.
            Program.ChangeApplicationInstallationPath(programId, settingsId, "/vm2000");
            Program.ChangeApplicationSerialNumber(programId, settingsId, "4711");
            // The job starts as DownloadRegistered with two licence strings, which become licence
            // rows under its package row.
            Download.RegisterDownloadJob(programId, programId, settingsId, "VM2000", "8.1.0", (int)DownloadTypeUpdateClient.DownloadRegistered,
                "", "/cache/8.1.0/", "paket.exe", "http://127.0.0.1:1/paket.exe", new List<string> { "LIC-A", "LIC-B" });

            string second = Output.UseScratchApplicationPath();
            File.Copy(Path.Combine(first, UpdateClientStore.FileName), Path.Combine(second, UpdateClientStore.FileName));

            Assert.Equal("VM2000", Program.GetApplicationById(programId).Name);
            // Looking up the serial 4711 finds the settings row it was attached to.
            ApplicationSettingsRow application = Program.GetApplicationSettingsBySerialNumber("4711");
            Assert.Equal("/vm2000", application.InstallationPath);
            Assert.Single(Program.GetApplicationSettingsByApplicationId(programId));
            SettingsRow settings = Settings.GetApplicationUpdateSettingsByApplicationSettingsId(programId, settingsId);
            // Registering a single weekday leaves DailyUpdate false.
            Assert.False(settings.DailyUpdate);
            Assert.Equal((int)DayOfWeek.Tuesday, settings.WeekdayUpdate);
            Assert.Equal(5, settings.UpdateBehaviour);
            // Assert.Same proves the settings row's child relation yields the very object the
            // serial lookup returned, so both come from one loaded data set.
            Assert.Same(application, settings.GetApplicationSettingsRows()[0]);
            // The addresses come back in the order they were registered.
            Assert.Equal(new[] { "http://127.0.0.1:1/a.asmx", "http://127.0.0.1:2/b.asmx" }, Settings.GetWebserviceAddressesByApplicationSettingsId(programId, settingsId));

            DownloadJobRow job = Download.GetDownloadJobByApplicationSettingsIds(programId, settingsId);
            Assert.Equal("8.1.0", job.Version);
            DownloadPackageRow package = Assert.Single(Download.GetDownloadPackagesByDownloadJobId(job.DownloadJobId));
            Assert.Equal("paket.exe", package.PackageName);
            Assert.Equal(2, package.GetLicenseRows().Length);

            // The job is marked finished, then removed. Afterwards neither the job nor any licence
            // row is left, so removal also clears the licences registered with it.
            Assert.True(Download.ChangeDownloadJobStatus(job.DownloadJobId, (int)DownloadTypeUpdateClient.DownloadSuccessFinished));
            Assert.True(Download.RemoveDownloadJob(job.DownloadJobId));
            Assert.Null(Download.GetDownloadJobByApplicationSettingsIds(programId, settingsId));
            Assert.Empty(UpdateClientStore.Data.License);
        }

        [Fact]
        public void UserAccountAndAdminPasswordChangesAreKept()
        {
            string first = Output.UseScratchApplicationPath();
            // A fresh store has no user account.
            Assert.Null(Settings.GetUserAccount());
            Guid account = Settings.InsertUserAccount("updater", "WORKGROUP", "secret");
            Assert.Equal("updater", Settings.GetUserAccount().UserName);
            Assert.True(Settings.RemoveUserAccount(account));
            Assert.Null(Settings.GetUserAccount());
            // Removing an account that is already gone returns false instead of throwing.
            Assert.False(Settings.RemoveUserAccount(account));

            Guid admin = Settings.InsertAdminLoginPassword("first");
            // ChangeAdminLogin replaces the password under the same id.
            Assert.True(Settings.ChangeAdminLogin(admin, "second"));

            string second = Output.UseScratchApplicationPath();
            File.Copy(Path.Combine(first, UpdateClientStore.FileName), Path.Combine(second, UpdateClientStore.FileName));
            // After the copy, the changed password is read back, and the removed account stays
            // gone.
            Assert.Equal("second", Settings.GetAdminLogin().Password);
            Assert.Null(Settings.GetUserAccount());
        }
    }
}
