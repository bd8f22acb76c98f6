/*
 * Tests the kernel's module manager and exception manager. Three small module classes, each of a
 * different ModuleType, live in this test assembly, and the tests copy that assembly into a
 * scratch folder under a module file name so the manager finds them there by type. The exception
 * tests point the shared exception manager at a scratch Bugs folder and read back the log and bug
 * report it writes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Rallerel.Herkules.Kernel.Modules;
using Rallerel.Herkules.SharedInterfaces.Modules;
using Rallerel.Herkules.SharedInterfaces.ErrorSys;
using Xunit;
using Kernel = Rallerel.Herkules.Kernel.Kernel;

namespace UpdateClient.Tests
{
    /// <summary>
    /// The Template and POS modules differ only in ModuleType and ModuleName, so the names show
    /// which types a load picked up.
    /// </summary>
    public class TemplateModule : ModuleBase
    {
        public TemplateModule() { ModuleType = ModuleType.TemplateHandling; ModuleName = "Template"; }
    }

    public class PosModule : ModuleBase
    {
        public PosModule() { ModuleType = ModuleType.POSModule; ModuleName = "POS"; }
    }

    public class WorkerModule : ModuleBase
    {
        /// <summary>
        /// Static, so the test can read the count after the kernel creates and drives its own
        /// instance; start adds one and stop takes one away.
        /// </summary>
        public static int Running;
        public WorkerModule() { ModuleType = ModuleType.BackOfficeModule; ModuleName = "Worker"; }
        public override void StartWorkerThreads() { Running++; }
        public override void StopWorkerThreads() { Running--; }
    }

    /// <summary>The kernel (Rallerel): module manager and exception manager.</summary>
    public class KernelTests
    {
        [Fact]
        public void ModuleManagerLoadsModulesOfTheWantedTypesFromItsFolder()
        {
            string dir = Output.Scratch();
            // This test assembly, copied under the module suffix, supplies the three module
            // classes.
            File.Copy(typeof(KernelTests).Assembly.Location, Path.Combine(dir, "Test.mdl"));
            // A .mdl file that is not an assembly must be passed over without stopping the load.
            File.WriteAllText(Path.Combine(dir, "Readme.mdl"), "no assembly");
            ModuleManager manager = new ModuleManager();
            manager.BasePath = dir;
            manager.ModuleSuffix = "mdl";

            manager.ModuleTypes = ModuleType.TemplateHandling;
            manager.LoadModules();
            // Only TemplateModule is of type TemplateHandling, so exactly one module is loaded.
            Assert.Single(manager.Modules);
            foreach (ModuleBase module in manager.Modules.Values)
                Assert.Equal("Template", module.ModuleName);
            // Loading also hands the modules the shared kernel.
            Assert.Same(Kernel.Instance, ModuleBase.Kernel);

            manager.StopModuleLoading();
            // Unspecified lets modules of every type in, so both names appear.
            manager.ModuleTypes = ModuleType.Unspecified;
            manager.LoadModules();
            List<string> names = new List<string>();
            foreach (ModuleBase module in manager.Modules.Values)
                names.Add(module.ModuleName);
            Assert.Contains("Template", names);
            Assert.Contains("POS", names);

            // Loading again adds no second copy of a module already loaded.
            manager.LoadModules();
            Assert.Equal(names.Count, manager.Modules.Count);
        }

        [Fact]
        public void TheKernelStartsAndStopsItsModules()
        {
            string dir = Output.Scratch();
            File.Copy(typeof(KernelTests).Assembly.Location, Path.Combine(dir, "Kernel.dll"));
            ModuleManager manager = (ModuleManager)Kernel.Instance.ModuleManager;
            // The shared manager's settings are saved and restored in finally, because other tests
            // use Kernel.Instance too.
            string basePath = manager.BasePath, suffix = manager.ModuleSuffix;
            ModuleType types = manager.ModuleTypes;
            manager.BasePath = dir;
            manager.ModuleSuffix = "dll";
            manager.ModuleTypes = ModuleType.BackOfficeModule;
            try
            {
                Kernel.Instance.StartModules();
                // Only WorkerModule is a back-office module, so a single instance started its
                // worker threads.
                Assert.Equal(1, WorkerModule.Running);
                Kernel.Instance.StopModules();
                Assert.Equal(0, WorkerModule.Running);
                // Stopping also empties the manager's module table.
                Assert.Empty(manager.Modules);
            }
            finally
            {
                manager.BasePath = basePath;
                manager.ModuleSuffix = suffix;
                manager.ModuleTypes = types;
            }
        }

        [Fact]
        public void AnExceptionIsShownInTheDialogAndWrittenAsReport()
        {
            string dir = Path.Combine(Output.Scratch(), "Bugs");
            var manager = Kernel.Instance.ExceptionManager;
            manager.DisplayDialog = true;
            manager.LogPath = dir;
            try
            {
                // Exactly one dialog must appear for one shown exception, and it must answer OK.
                System.Collections.Generic.List<string> dialogs = Dialogs.Answer(delegate
                {
                    Assert.Equal(System.Windows.Forms.DialogResult.OK, manager.ShowException(new InvalidOperationException("Beleg fehlt")));
                });
                Assert.Single(dialogs);

                // The cancel button of each set with a cancel choice answers Cancel.
                foreach (System.Windows.Forms.MessageBoxButtons buttons in new[] { System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxButtons.RetryCancel, System.Windows.Forms.MessageBoxButtons.YesNoCancel })
                {
                    // A Windows Forms timer ticks on the UI thread, which the modal dialog's own
                    // message loop keeps running, so it can press the cancel button while
                    // ShowDialog blocks; it stops itself before clicking so it acts only once.
                    System.Windows.Forms.Timer cancel = new System.Windows.Forms.Timer();
                    cancel.Interval = 100;
                    cancel.Tick += delegate
                    {
                        foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms)
                            if (form.Modal && form.CancelButton != null)
                            {
                                cancel.Stop();
                                form.CancelButton.PerformClick();
                                break;
                            }
                    };
                    cancel.Start();
                    Assert.Equal(System.Windows.Forms.DialogResult.Cancel, new Rallerel.ErrorSys.RisExceptionDialogManager().ShowDialog("Beleg fehlt", "Buchung offen", "Erneut buchen", "", buttons));
                    cancel.Dispose();
                }
            }
            finally
            {
                // Reset so later tests show no dialogs.
                manager.DisplayDialog = false;
            }
            // Even with a dialog shown, the exception is still written to the log file in LogPath.
            Assert.Contains("Exception Message   : Beleg fehlt", File.ReadAllText(Path.Combine(dir, manager.LogFileName)));
        }

        [Fact]
        public void AnExceptionWithBugReportSetLeavesAReportWithItsCallStackAndAScreenshot()
        {
            string dir = Path.Combine(Output.Scratch(), "Bugs");
            var manager = Kernel.Instance.ExceptionManager;
            // No dialog here, so the test does not block.
            manager.DisplayDialog = false;
            manager.LogPath = dir;
            manager.LogToBugReport = true;
            manager.TakeScreenshot = true;
            try
            {
                // Throwing rather than just constructing gives the exception a stack trace that
                // includes this method.
                throw new InvalidOperationException("Testfehler im Kernel");
            }
            catch (InvalidOperationException ex)
            {
                manager.ShowException(ex);
            }
            finally
            {
                manager.LogToBugReport = false;
            }
            // There must be exactly one report with the bug report extension, and the screenshot
            // it names must exist as a file.
            BugReport report = BugReport.LoadFromXml(Assert.Single(Directory.GetFiles(dir, "*" + manager.LogBugReportExt)));
            Assert.Equal("Testfehler im Kernel", report.Header.ErrorText);
            Assert.Contains(report.Callstack, frame => frame.FunctionName.EndsWith("KernelTests.AnExceptionWithBugReportSetLeavesAReportWithItsCallStackAndAScreenshot"));
            Assert.True(File.Exists(Assert.Single(report.ScreenShots).FileName));
        }
    }
}
