using System.IO;
using Rallerel.Bl.UpdateClient;
using Rallerel.Bl.UpdateClient.ExternalUpdateWebservice;
using Rallerel.Bl.UpdateClient.UpdateMgr;
using Xunit;

namespace UpdateClient.Tests
{
    /// <summary>The update check and download (003) against the update service stand-in on loopback.</summary>
    public class UpdateServiceTests
    {
        private static void Check(Client client)
        {
            ApplicationUpdateRequest request = UpdateManager.RequestManager.GetUpdateRequestByApplicationSettings(client.Module.ApplicationId, client.SettingsId);
            Assert.Equal("4711", request.SerialNumber);
            Assert.Equal("52.10.5000.0", request.VersionNumber);
            Assert.NotNull(UpdateManager.RequestManager.RequestProgramUpdates(new[] { request }));
        }

        [Fact]
        public void AnUnauthorizedSerialEndsInNoMaintenanceContract()
        {
            Reports reports = Reports.Install();
            using (Client client = new Client("5.2.10.5000", "4711", 5))
            {
                client.Publish("52.11.5000.0", "5.2.11.5000", "V52R11.zip");
                Check(client);
                Assert.True(reports.Contains("NoMaintainceContractFound VM2000"));
                Assert.Null(client.Job);
                Assert.Contains("Sie sind nicht autorisiert ein Update durchzuführen", client.History);
                Assert.Contains("registered " + UpdateManager.Registration.InstallationId, File.ReadAllText(Path.Combine(client.Catalog, "service.log")));
            }
        }

        [Fact]
        public void AnAuthorizedSerialWithANewerPackageEndsInADownloadedPackage()
        {
            Reports reports = Reports.Install();
            using (Client client = new Client("5.2.10.5000", "4711", 5))
            {
                client.Publish("52.11.5000.0", "5.2.11.5000", "V52R11.zip");
                client.Authorize("4711");
                Check(client);
                Assert.True(Output.WaitFor(() => client.Job != null && client.Job.Status == (int)DownloadTypeUpdateClient.DownloadSuccessFinished, 30));
                string package = client.Job.GetDownloadPackageRows()[0].PackagePath + "V52R11.zip";
                Assert.Equal(File.ReadAllBytes(Path.Combine(client.Catalog, client.Module.ApplicationId.ToString(), "V52R11.zip")), File.ReadAllBytes(package.Replace('\\', '/')));
                Assert.Equal("52.11.5000.0", client.Job.Version);
                Assert.True(Output.WaitFor(() => reports.Contains("InstallationAvailable 52.11.5000.0"), 30));
            }
        }

        [Fact]
        public void NoNewerPackageEndsInNoUpdates()
        {
            Reports reports = Reports.Install();
            using (Client client = new Client("5.2.10.5000", "4711", 5))
            {
                client.Publish("52.10.5000.0", "5.2.10.5000", "V52R10.zip");
                client.Authorize("4711");
                Check(client);
                Assert.True(reports.Contains("NoUpdatesFound 52.10.5000.0"));
                Assert.Null(client.Job);
            }
        }
    }
}
