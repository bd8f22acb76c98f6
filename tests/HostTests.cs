/*
 * Runs the host program end to end from a scratch copy of the build output and follows it only
 * through its log files. It waits for the start line in the host's log and checks that a second
 * copy is refused there. It then touches a file in the Applications folder and waits for one more
 * start entry in the plug-in's log, ends the host with /exit, and last starts it again from
 * another working folder. Each step counts entries written by the steps before it, so their order
 * matters.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace UpdateClient.Tests
{
    /// <summary>The host program UpdateClient.exe, started as the README starts it.</summary>
    public class HostTests
    {
        [Fact]
        public void HostStartsHiddenRefusesASecondCopyRestartsAChangedPluginAndExitEndsIt()
        {
            string dir = Output.CopyToScratch();
            Process host = Output.StartHost(dir, "");
            try
            {
                string log = Path.Combine(dir, "UpdateClient.log");
                Assert.True(Output.WaitFor(() => File.Exists(log) && Output.Read(log).Contains("Starte Module"), 30), "no start in the log");
                // The pause gives a host that would quit soon after starting time to do so before
                // HasExited is read.
                Thread.Sleep(1000);
                Assert.False(host.HasExited);

                Process second = Output.StartHost(dir, "");
                Assert.True(Output.WaitFor(() => Output.Read(log).Contains("Anwendung läuft bereits"), 30), "second copy not refused");
                second.Kill();
                second.WaitForExit();

                string pluginLog = Path.Combine(dir, "Applications", "UpdLogFile.log");
                Assert.True(Output.WaitFor(() => File.Exists(pluginLog) && Output.Read(pluginLog).Contains("Application Hide"), 30), "the plug-in did not start");
                // Counting the entries first lets the wait below demand a new one: with 1 match
                // now, it waits for a second.
                int started = Regex.Matches(Output.Read(pluginLog), "Application Hide").Count;
                File.SetLastWriteTime(Path.Combine(dir, "Applications", "TraceTool.dll"), DateTime.Now);
                Assert.True(Output.WaitFor(() => Regex.Matches(Output.Read(pluginLog), "Application Hide").Count > started, 60), "the plug-in did not restart after its folder changed");

                Process exit = Output.StartHost(dir, "/exit");
                Assert.True(exit.WaitForExit(30000));
                Assert.True(host.WaitForExit(30000), "/exit did not end the host");
                Assert.Contains("Beende Updatclient", Output.Read(log));

                // Started from another folder, the plug-in still gets the program's plug-in folder.
                ProcessStartInfo elsewhere = new ProcessStartInfo(Path.Combine(dir, "UpdateClient"), "\"" + Path.Combine(dir, "UpdateClient.exe") + "\"");
                elsewhere.WorkingDirectory = Output.Scratch();
                elsewhere.UseShellExecute = false;
                // MONO_IOMAP=all makes Mono resolve file names regardless of case and path
                // separator; the variable reaches the process only because UseShellExecute is
                // false.
                elsewhere.EnvironmentVariables["MONO_IOMAP"] = "all";
                started = Regex.Matches(Output.Read(pluginLog), "Application Hide").Count;
                host = Process.Start(elsewhere);
                Assert.True(Output.WaitFor(() => Regex.Matches(Output.Read(pluginLog), "Application Hide").Count > started, 60), "the plug-in did not start in the program's folder");
            }
            finally
            {
                if (!host.HasExited) host.Kill();
            }
        }
    }
}
