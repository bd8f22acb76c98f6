using System;
using System.Collections.Generic;
using System.IO;
using Rallerel.Herkules.Kernel.Modules;
using Rallerel.Herkules.SharedInterfaces.Modules;
using Xunit;
using Kernel = Rallerel.Herkules.Kernel.Kernel;

namespace UpdateClient.Tests
{
    public class TemplateModule : ModuleBase
    {
        public TemplateModule() { ModuleType = ModuleType.TemplateHandling; ModuleName = "Template"; }
    }

    public class PosModule : ModuleBase
    {
        public PosModule() { ModuleType = ModuleType.POSModule; ModuleName = "POS"; }
    }

    /// <summary>The kernel (007): module manager and exception manager.</summary>
    public class KernelTests
    {
        [Fact]
        public void ModuleManagerLoadsModulesOfTheWantedTypesFromItsFolder()
        {
            string dir = Output.Scratch();
            File.Copy(typeof(KernelTests).Assembly.Location, Path.Combine(dir, "Test.mdl"));
            File.WriteAllText(Path.Combine(dir, "Readme.mdl"), "no assembly");
            ModuleManager manager = new ModuleManager();
            manager.BasePath = dir;
            manager.ModuleSuffix = "mdl";

            manager.ModuleTypes = ModuleType.TemplateHandling;
            manager.LoadModules();
            Assert.Single(manager.Modules);
            foreach (ModuleBase module in manager.Modules.Values)
                Assert.Equal("Template", module.ModuleName);
            Assert.Same(Kernel.Instance, ModuleBase.Kernel);

            manager.StopModuleLoading();
            manager.ModuleTypes = ModuleType.Unspecified;
            manager.LoadModules();
            List<string> names = new List<string>();
            foreach (ModuleBase module in manager.Modules.Values)
                names.Add(module.ModuleName);
            Assert.Contains("Template", names);
            Assert.Contains("POS", names);
        }

        [Fact]
        public void ExceptionManagerWritesTheReportIntoLogPath()
        {
            string dir = Path.Combine(Output.Scratch(), "Bugs");
            var manager = Kernel.Instance.ExceptionManager;
            manager.DisplayDialog = false;
            manager.LogPath = dir;
            try
            {
                throw new InvalidOperationException("Testfehler im Kernel");
            }
            catch (InvalidOperationException ex)
            {
                manager.ShowException(ex);
            }
            string report = File.ReadAllText(Path.Combine(dir, manager.LogFileName));
            Assert.Contains("Exception Message   : Testfehler im Kernel", report);
            Assert.Contains("System.InvalidOperationException", report);
            Assert.Contains("----- Stack Trace", report);
        }
    }
}
