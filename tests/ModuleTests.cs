/*
 * Tests the program module that the update client loads from the build's Applications/Module
 * folder, using installations created by the RISUPD.EXE tool. LoadModule runs the kernel's module
 * manager over that folder and returns the first ProgramModuleBase it finds. Installation points
 * the kernel's application path at a fresh scratch folder, copies the tool into its Module
 * subfolder and has the tool set up an installation with the given version and serial. Risupd runs
 * the tool under mono and fails the calling test on a nonzero exit code. Each test builds its own
 * installation, so no installation is shared between tests.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Rallerel.Herkules.Kernel.Modules;
using Rallerel.Herkules.SharedInterfaces.Modules;
using Rallerel.UpdateClient;
using Xunit;

namespace UpdateClient.Tests
{
    /// <summary>The VM2000 program module (Rallerel.UpdateClient.ProgramModule.Vm2000), loaded as the update client loads it, on stand-in installations.</summary>
    public class ModuleTests
    {
        /// <summary>
        /// Both the module loader and the tool runner read from this folder inside the located
        /// build output.
        /// </summary>
        internal static string ModuleFolder
        {
            get { return Path.Combine(Output.Folder, "Applications", "Module"); }
        }

        /// <summary>The module from Applications/Module through the kernel's module manager.</summary>
        internal static ProgramModuleBase LoadModule()
        {
            // The three settings are assigned before LoadModules is called, so the scan uses this
            // folder and the mdl suffix.
            ModuleManager manager = new ModuleManager();
            manager.BasePath = ModuleFolder;
            manager.ModuleSuffix = "mdl";
            manager.ModuleTypes = ModuleType.Unspecified;
            manager.LoadModules();
            // Modules may hold other kinds of module as well; the first ProgramModuleBase in
            // enumeration order is returned, and finding none is a setup failure.
            foreach (object module in manager.Modules.Values)
                if (module is ProgramModuleBase)
                    return (ProgramModuleBase)module;
            throw new InvalidOperationException("no program module");
        }

        /// <summary>Runs the stand-in tool RISUPD.EXE with its verbs (setup, package).</summary>
        internal static void Risupd(params string[] args)
        {
            // The tool's path is quoted, so a folder with spaces stays one argument. The other
            // arguments are joined with single spaces and are not quoted, so none of them may
            // contain a space.
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(ModuleFolder, "RISUPD.EXE") + "\" " + string.Join(" ", args));
            info.UseShellExecute = false;
            Process p = Process.Start(info);
            // ExitCode can only be read after the process has exited, which is why the call waits
            // first.
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);
        }

        /// <summary>An application path with Module/RISUPD.EXE, and a VM2000 installation of the version in it.</summary>
        internal static string Installation(string version, string serial)
        {
            // With the scratch folder as application path, the tool copy lands in app/Module, the
            // second place the first test deletes it from before the installation stops being
            // recognised.
            string app = Output.UseScratchApplicationPath();
            Directory.CreateDirectory(Path.Combine(app, "Module"));
            File.Copy(Path.Combine(ModuleFolder, "RISUPD.EXE"), Path.Combine(app, "Module", "RISUPD.EXE"));
            string installation = Path.Combine(app, "vm2000");
            // The tool's setup verb creates the installation folder, e.g. setup <app>/vm2000
            // 5.2.10.5000 4711.
            Risupd("setup", installation, version, serial);
            return installation;
        }

        [Fact]
        public void ModuleRecognisesAnInstallationAndReadsItsSerialAndVersion()
        {
            ProgramModuleBase module = LoadModule();
            string installation = Installation("5.2.10.5000", "4711");

            Assert.True(module.CheckProgramInstallationPath(installation));
            Assert.True(File.Exists(Path.Combine(installation, "RISUPD.EXE")));
            Assert.Equal("4711", module.GetSerialNumber(installation));
            // The version 5.2.10.5000 written by the tool reads back as V52R10 here, while the
            // private MULTI.DBF reader below returns V5210, so the two paths format the same
            // version differently.
            Assert.Equal("V52R10", module.GetCurrentVersion(installation));

            // This non-public helper is reached through reflection. Its first argument is a
            // connection string with the installation as data source and the NTX table type; its
            // second is the table file.
            MethodInfo multi = module.GetType().GetMethod("GetCurrentVersionFromMulti", BindingFlags.Instance | BindingFlags.NonPublic);
            Assert.Equal("V5210", multi.Invoke(module, new object[] { "data source=" + installation + ";tabletype=NTX", Path.Combine(installation, "MULTI.DBF") }));

            // Removing MULTI.DBF alone is enough for the path to stop counting as an installation,
            // and a subfolder that does not exist is rejected too.
            File.Delete(Path.Combine(installation, "MULTI.DBF"));
            Assert.False(module.CheckProgramInstallationPath(installation));
            Assert.False(module.CheckProgramInstallationPath(Path.Combine(installation, "fehlt")));
            // Without the tool in the installation and in the module folder it is no installation either.
            File.Delete(Path.Combine(installation, "RISUPD.EXE"));
            // Path.GetDirectoryName(installation) is the scratch application folder, so this
            // deletes the copy made in Installation.
            File.Delete(Path.Combine(Path.GetDirectoryName(installation), "Module", "RISUPD.EXE"));
            Assert.False(module.CheckProgramInstallationPath(installation));
            // For a missing folder the serial comes back as an empty string rather than an
            // exception.
            Assert.Equal("", module.GetSerialNumber(Path.Combine(installation, "fehlt")));
        }

        [Fact]
        public void ModuleWritesTheLicenceAndInstallsAPackageThroughTheTool()
        {
            ProgramModuleBase module = LoadModule();
            string installation = Installation("5.2.10.5000", "4711");

            // Only the entry "LIZENZ-4711" ends up in LIZENZ.DAT; the empty first entry adds
            // nothing to the file.
            Assert.True(module.CreateLicense(new List<string> { "", "LIZENZ-4711" }, installation));
            Assert.Equal("LIZENZ-4711", File.ReadAllText(Path.Combine(installation, "LIZENZ.DAT")));

            string package = Path.Combine(Output.Scratch(), "V52R11.zip");
            // The tool's package verb builds a package for 5.2.11.5000, which GetCurrentVersion
            // later reports as V52R11.
            Risupd("package", package, "5.2.11.5000");
            // Dialogs.Answer runs the install and returns a list of strings, which must be exactly
            // these two entries in this order.
            List<string> dialogs = Dialogs.Answer(() => Assert.True(module.InstallProgramPackage(package, installation)));
            Assert.Equal(new[] { "Updateinstallation", "Installation erfolgreich" }, dialogs);
            Assert.Equal("V52R11", module.GetCurrentVersion(installation));

            MethodInfo start = module.GetType().GetMethod("StartApplicationAndWait");
            // The method is found by name on the concrete type. Starting the tool with a package
            // that does not exist must return 4.
            Assert.Equal(4, start.Invoke(module, new object[] { Path.Combine(installation, "RISUPD.EXE"), " fehlt.zip-ONLINE", null, null }));
        }
    }
}
