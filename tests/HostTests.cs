using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace UpdateClient.Tests
{
    /// <summary>Job 1: the host program UpdateClient.exe, started as the README starts it.</summary>
    public class HostTests
    {
        [Fact]
        public void HostStartsHiddenRefusesASecondCopyAndExitEndsIt()
        {
            string dir = Output.CopyToScratch();
            Process host = Output.StartHost(dir, "");
            try
            {
                string log = Path.Combine(dir, "UpdateClient.log");
                Assert.True(Output.WaitFor(() => File.Exists(log) && Output.Read(log).Contains("Starte Module"), 30), "no start in the log");
                Thread.Sleep(1000);
                Assert.False(host.HasExited);

                Process second = Output.StartHost(dir, "");
                Assert.True(Output.WaitFor(() => Output.Read(log).Contains("Anwendung läuft bereits"), 30), "second copy not refused");
                second.Kill();
                second.WaitForExit();

                Process exit = Output.StartHost(dir, "/exit");
                Assert.True(exit.WaitForExit(30000));
                Assert.True(host.WaitForExit(30000), "/exit did not end the host");
                Assert.Contains("Beende Updatclient", Output.Read(log));
            }
            finally
            {
                if (!host.HasExited) host.Kill();
            }
        }
    }
}
