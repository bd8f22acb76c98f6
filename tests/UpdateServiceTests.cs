/*
 * Runs the update check, download and installation against a local update service, each test
 * inside a Client that sets up an installation and is disposed at the end. Check builds the update
 * request from the stored settings, asserts the serial and version it carries and sends it.
 * Reports.Install records the notifications raised afterwards, and tests poll them with
 * Output.WaitFor. The weekday bits given to UpdateSettingsManager decide whether an available
 * installation is carried out.
 */
using System;
using System.IO;
using Rallerel.Bl.UpdateClient;
using Rallerel.Bl.UpdateClient.ExternalUpdateWebservice;
using Rallerel.Bl.UpdateClient.UpdateMgr;
using Xunit;

namespace UpdateClient.Tests
{
    /// <summary>The update check and download (Rallerel.Bl.UpdateClient) against the update service stand-in on loopback.</summary>
    public class UpdateServiceTests
    {
        private static void Check(Client client)
        {
            ApplicationUpdateRequest request = UpdateManager.RequestManager.GetUpdateRequestByApplicationSettings(client.Module.ApplicationId, client.SettingsId);
            Assert.Equal("4711", request.SerialNumber);
            // The request carries the four-part form 52.10.5000.0 of the installed 5.2.10.5000,
            // not V52R10.
            Assert.Equal("52.10.5000.0", request.VersionNumber);
            // Only a non-null answer is required here; the outcome shows in the recorded reports.
            Assert.NotNull(UpdateManager.RequestManager.RequestProgramUpdates(new[] { request }));
        }

        /// <summary>A downloaded package, fully automatic, is installed on an allowed weekday only.</summary>
        [Fact]
        public void APackageIsInstalledOnlyOnAnAllowedWeekday()
        {
            Reports reports = Reports.Install();
            using (Client client = new Client("5.2.10.5000", "4711", 9))
            {
                int today = 0;
                // The weekday flags are the single bits 1, 2, 4 … 64. The loop keeps the bit that
                // matches today, e.g. today = 8 if 8 is today's flag.
                for (int day = 1; day < 128; day <<= 1)
                    if (UCWeekDayCheck.IsDayOfWeekInWeekDaysEnumeration((UCWochentage)day, DateTime.Today.DayOfWeek))
                        today = day;
                // 127 & ~today sets all seven bits except today's, e.g. 127 & ~8 = 119. The
                // package is then reported as available, but it must not be installed, so the
                // version stays V52R10.
                UpdateSettingsManager.RegisterProgramSettings(client.Module.ApplicationId, client.SettingsId, client.Installation, -1, DateTime.Today.AddHours(12), 9, 127 & ~today);
                client.Publish("52.11.5000.0", "5.2.11.5000", "V52R11.zip");
                client.Authorize("4711");
                Check(client);
                Assert.True(Output.WaitFor(() => reports.Contains("InstallationAvailable 52.11.5000.0"), 30));
                Assert.Equal("V52R10", client.Module.GetCurrentVersion(client.Installation));

                // Registering only today's bit allows today. CheckForInstallations(true) then
                // installs the package and shows the update dialog.
                UpdateSettingsManager.RegisterProgramSettings(client.Module.ApplicationId, client.SettingsId, client.Installation, -1, DateTime.Today.AddHours(12), 9, today);
                Assert.Contains("Updateinstallation", Dialogs.Answer(() => UpdateManager.Installations.CheckForInstallations(true)));
                Assert.Equal("V52R11", client.Module.GetCurrentVersion(client.Installation));
            }
        }

        /// <summary>An installation that was not made is offered again after the reminder interval.</summary>
        [Fact]
        public void APostponedInstallationIsOfferedAgainAfterTheReminderInterval()
        {
            Reports reports = Reports.Install();
            using (Client client = new Client("5.2.10.5000", "4711", 5))
            {
                client.Publish("52.11.5000.0", "5.2.11.5000", "V52R11.zip");
                client.Authorize("4711");
                Check(client);
                Assert.True(Output.WaitFor(() => reports.Contains("InstallationAvailable 52.11.5000.0"), 30));
                // Calls is locked while it is cleared, and clearing it means only a report raised
                // by the reminder can satisfy the next wait.
                lock (reports.Calls)
                    reports.Calls.Clear();
                TimeSpan interval = UpdateManager.Installations.ErinnerungsZeitspanne;
                // A one-second interval lets a reminder fire within the ten-second wait. The
                // finally block stops the reminder and restores the old interval for later tests.
                UpdateManager.Installations.ErinnerungsZeitspanne = TimeSpan.FromSeconds(1);
                UpdateManager.Installations.StartInstallationReminder();
                try
                {
                    Assert.True(Output.WaitFor(() => reports.Contains("InstallationAvailable 52.11.5000.0"), 10));
                }
                finally
                {
                    UpdateManager.Installations.StopInstallationReminder();
                    UpdateManager.Installations.ErinnerungsZeitspanne = interval;
                }
            }
        }

        /// <summary>A finished download of an older version gives way to the newer one; a registered one stays.</summary>
        [Fact]
        public void ANewerVersionReplacesAFinishedDownloadJob()
        {
            using (Client client = new Client("5.2.10.5000", "4711", 5))
            {
                UpdateManager.Download.RegisterDownload(client.Module.ApplicationId, client.SettingsId, "http://127.0.0.1/V52R11.zip", new System.Collections.Generic.List<string>(), "V52R11.zip", "52.11.5000.0");
                // A second registration for V52R12 leaves the job for 52.11.5000.0 in place while
                // that job is only registered.
                UpdateManager.Download.RegisterDownload(client.Module.ApplicationId, client.SettingsId, "http://127.0.0.1/V52R12.zip", new System.Collections.Generic.List<string>(), "V52R12.zip", "52.12.5000.0");
                Assert.Equal("52.11.5000.0", client.Job.Version);
                // Once the job is marked finished, the same registration replaces it with
                // 52.12.5000.0.
                Rallerel.Bl.UpdateClient.DbAccess.Download.ChangeDownloadJobStatus(client.Job.DownloadJobId, (int)DownloadTypeUpdateClient.DownloadSuccessFinished);
                UpdateManager.Download.RegisterDownload(client.Module.ApplicationId, client.SettingsId, "http://127.0.0.1/V52R12.zip", new System.Collections.Generic.List<string>(), "V52R12.zip", "52.12.5000.0");
                Assert.Equal("52.12.5000.0", client.Job.Version);
            }
        }

        [Fact]
        public void NoNewerPackageEndsInNoUpdates()
        {
            Reports reports = Reports.Install();
            using (Client client = new Client("5.2.10.5000", "4711", 5))
            {
                // Publishing the installed version itself must yield NoUpdatesFound without any
                // download job. The report is checked without waiting, so it is already recorded
                // when Check returns.
                client.Publish("52.10.5000.0", "5.2.10.5000", "V52R10.zip");
                client.Authorize("4711");
                Check(client);
                Assert.True(reports.Contains("NoUpdatesFound 52.10.5000.0"));
                Assert.Null(client.Job);
            }
        }
    }
}
