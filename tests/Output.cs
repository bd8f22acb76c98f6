/*
 * Locates the build output and gives tests throwaway folders under the system temp path. Folder
 * walks up from the test assembly to the first directory whose out folder holds UpdateClient.exe.
 * Scratch makes a uniquely named folder, and UseScratchApplicationPath also sets it as the
 * kernel's application path, a process-wide setting. CopyToScratch and StartHost copy out/ and
 * start the client under a copy of the mono binary; Read and WaitFor let a test inspect files and
 * poll while that process runs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

// Windows Forms under Mono wants one thread at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace UpdateClient.Tests
{
    /// <summary>The build's output folder out/, copied into scratch folders for the programs' starts.</summary>
    internal static class Output
    {
        public static string Folder
        {
            get
            {
                string dir = Path.GetDirectoryName(typeof(Output).Assembly.Location);
                while (!File.Exists(Path.Combine(dir, "out", "UpdateClient.exe")))
                    dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
                return Path.Combine(dir, "out");
            }
        }

        public static string Scratch()
        {
            // The N format gives 32 hex digits without hyphens, so repeated calls get distinct
            // folders.
            string dir = Path.Combine(Path.GetTempPath(), "uc-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>A scratch folder as the kernel's application path (where the store and logs live).</summary>
        public static string UseScratchApplicationPath()
        {
            string dir = Scratch();
            ((Rallerel.Herkules.Kernel.ApplicationEnvironment)Rallerel.Herkules.Kernel.Kernel.Instance.ApplicationEnvironment).ApplicationPath = dir;
            return dir;
        }

        /// <summary>A copy of out/ with the mono runtime beside it named UpdateClient (README's start).</summary>
        public static string CopyToScratch()
        {
            string dir = Scratch();
            // The trailing /. copies the contents of out/, hidden files included, and -a keeps
            // permissions.
            Run("cp", "-a \"" + Folder + "/.\" \"" + dir + "\"");
            // Naming the mono binary UpdateClient gives the started process that name while it
            // runs UpdateClient.exe, its first argument.
            Run("cp", "-f /usr/bin/mono \"" + Path.Combine(dir, "UpdateClient") + "\"");
            // Any log copied over from out/ is removed, so a test reads only what its own run
            // writes.
            File.Delete(Path.Combine(dir, "UpdateClient.log"));
            return dir;
        }

        public static Process StartHost(string dir, string args)
        {
            ProcessStartInfo info = new ProcessStartInfo(Path.Combine(dir, "UpdateClient"), "UpdateClient.exe " + args);
            info.WorkingDirectory = dir;
            info.UseShellExecute = false;
            // MONO_IOMAP=all makes mono match paths case-insensitively and accept either
            // separator.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(info);
        }

        public static string Read(string file)
        {
            // FileShare.ReadWrite lets the file be read while the running client still has it open
            // for writing.
            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader reader = new StreamReader(fs))
                return reader.ReadToEnd();
        }

        public static bool WaitFor(Func<bool> condition, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                if (condition()) return true;
                Thread.Sleep(200);
            }
            // One last check after the deadline counts a condition that became true during the
            // final sleep; with seconds at 0, only this check runs.
            return condition();
        }

        private static void Run(string file, string args)
        {
            Process p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false });
            p.WaitForExit();
            if (p.ExitCode != 0) throw new InvalidOperationException(file + " " + args);
        }
    }
}
