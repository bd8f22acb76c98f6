/*
 * Checks the shared library's building blocks directly, without loading the kernel or a module:
 * version numbers, barcode check digits, run-time script compilation, an observable list, bug
 * report XML files and toolbar definition files. Each test stands alone. Tests that write files
 * use a fresh folder from Output.Scratch, and Dialogs.Answer wraps the one call expected to raise
 * a dialog.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Rallerel.Herkules.SharedInterfaces.Barcodes;
using Rallerel.Herkules.SharedInterfaces.ErrorSys;
using Rallerel.Herkules.SharedInterfaces.EventCollections;
using Rallerel.Herkules.SharedInterfaces.GUI;
using Rallerel.Herkules.SharedInterfaces.Scripting;
using Rallerel.RisVersion;
using Xunit;

namespace UpdateClient.Tests
{
    /// <summary>The shared library's own calls (Rallerel.RisVersion, Rallerel.Herkules.SharedInterfaces).</summary>
    public class SharedLibraryTests
    {
        [Fact]
        public void VersionNumbersParseCompareAndFormat()
        {
            // 52.10.5000.0 formats as V52R10, and parsing that string gives 52.10.5000.0 back.
            VersionRis release = new VersionRis("52.10.5000.0");
            Assert.Equal("V52R10", release.ToRisVersionString());
            Assert.Equal("52.10.5000.0", new VersionRis(release.ToRisVersionString()).CommonVersion.ToString());
            Assert.True(new VersionRis("V52R10").IsRisVersionInstance);

            VersionRis newer = new VersionRis("52.11.5000.0");
            // IsHigher is true when the argument is higher than the instance, and false for equal
            // versions. CompareTo follows the same direction, so 52.10 against 52.11 gives a
            // positive result.
            Assert.True(release.IsHigher(newer));
            Assert.False(newer.IsHigher(release));
            Assert.False(release.IsHigher(new VersionRis("52.10.5000.0")));
            // IsLower likewise tests the argument: it is true when the argument is the lower one.
            Assert.True(newer.IsLower(release));
            Assert.True(release.CompareTo(newer) > 0);
            // A three-part input gets a zero revision, and ToString keeps the parts as given:
            // 5.2.10 becomes 5.2.10.0.
            Assert.Equal("5.2.10.0", new VersionRis("5.2.10").ToString());
            Assert.Equal("52.10.5000.7", new VersionRis("52.10.5000.7").ToVersionString());
            // With CompareTo's direction shown above, a negative result means 52.10.5000.1 is the
            // higher one: the builds 5000 and 1000 decide before the revisions 1 and 9 are
            // compared.
            Assert.True(new VersionRis("52.10.5000.1").CompareTo(new VersionRis("52.10.1000.9")) < 0);
            Assert.Equal("52.10.18.0", new VersionRis(new VersionRis(52, 10, 18, 0).ToRisVersionString()).CommonVersion.ToString());
            // Text in neither the dotted nor the V..R.. form throws ArgumentException.
            Assert.Throws<ArgumentException>(() => new VersionRis("keine Version"));
        }

        [Fact]
        public void BarcodeCheckDigitsFollowTheEanStandard()
        {
            // For 400638133393, weighting the digits 3,1,3,… from the right gives a sum of 89, so
            // the check digit is 1. For 7351353 the sum is 63, so the check digit is 7.
            Assert.Equal("1", BarcodeManager.GetModulo10CheckSumm("400638133393"));
            Assert.Equal(7, BarcodeManager.GetEANCheckSumm("7351353"));
            BarcodeType type = null;
            // The ref parameter receives the matching shared BarcodeTypen instance, so Assert.Same
            // holds. A wrong check digit, a 5-digit string and null all return false.
            Assert.True(BarcodeManager.IsBarcode("4006381333931", ref type));
            Assert.Same(BarcodeTypen.EAN13, type);
            Assert.True(BarcodeManager.IsBarcode("73513537", ref type));
            Assert.Same(BarcodeTypen.EAN8, type);
            Assert.False(BarcodeManager.IsBarcode("4006381333932", ref type));
            Assert.False(BarcodeManager.IsBarcode("12345", ref type));
            Assert.False(BarcodeManager.IsBarcode(null, ref type));
        }

        [Fact]
        public void ScriptsAreCompiledAtRunTimeAndErrorsReported()
        {
            ScriptCompiler compiler = new ScriptCompiler();
            // The compiled class is reached only through reflection: CreateScriptClassFromAssembly
            // creates an instance of the named class, and invoking Rechne returns 42 boxed as an
            // int.
            Assembly script = compiler.CreateAssemblyFromSource("public class Skript { public int Rechne() { return 6 * 7; } }", ScriptingLanguage.CSharp);
            object instance = compiler.CreateScriptClassFromAssembly(script, "Skript");
            Assert.Equal(42, instance.GetType().GetMethod("Rechne").Invoke(instance, null));

            string file = Path.Combine(Output.Scratch(), "Skript.cs");
            File.WriteAllText(file, "public class AusDatei { public string Name() { return \"Datei\"; } }");
            // Source in a file goes the same way through CreateAssemblyFromFile.
            object fromFile = compiler.CreateScriptClassFromAssembly(compiler.CreateAssemblyFromFile(file), "AusDatei");
            Assert.Equal("Datei", fromFile.GetType().GetMethod("Name").Invoke(fromFile, null));

            // A syntax error comes out as an exception of unspecified type, hence ThrowsAny.
            Assert.ThrowsAny<Exception>(() => compiler.CreateAssemblyFromSource("public class Kaputt { int x = ; }", ScriptingLanguage.CSharp));

            // A host compiles its scripts one after another.
            for (int i = 0; i < 4; i++)
                Assert.NotNull(compiler.CreateAssemblyFromSource("public class Weiteres" + i + " { }", ScriptingLanguage.CSharp));
        }

        [Fact]
        public void AnEventListReportsEachRemovalOnce()
        {
            EventArrayList list = new EventArrayList();
            int removing = 0;
            // Only removals are counted, so the two Adds must not raise OnValueRemoving.
            list.OnValueRemoving += delegate { removing++; };
            list.Add("a");
            list.Add("b");
            // Remove by value and RemoveAt by index each raise the event once, which gives exactly
            // 2 and leaves the list empty.
            list.Remove("a");
            list.RemoveAt(0);
            Assert.Equal(2, removing);
            Assert.Empty(list);
        }

        [Fact]
        public void BugReportsAreSavedAndLoadedBack()
        {
            BugReport report = new BugReport();
            report.Header.ErrorText = "Fehler beim Speichern";
            report.Header.ProgrammName = "VM2000";
            report.Header.ProgrammVersion = "V52R10";
            BugReportCallStackItem frame = new BugReportCallStackItem();
            frame.FunctionName = "Speichern";
            frame.SourceFileName = "Beleg.cs";
            frame.LineNumber = 42;
            report.Callstack.Add(frame);
            string file = Path.Combine(Output.Scratch(), "report.bug");
            // SaveToXml reports success as a bool instead of throwing.
            Assert.True(report.SaveToXml(file));

            // LoadFromXml builds a new report from the file, so matching values show a full round
            // trip, including the frame's line number as an int.
            BugReport loaded = BugReport.LoadFromXml(file);
            Assert.Equal("Fehler beim Speichern", loaded.Header.ErrorText);
            Assert.Equal("VM2000", loaded.Header.ProgrammName);
            Assert.Equal("V52R10", loaded.Header.ProgrammVersion);
            Assert.Equal("Speichern", loaded.Callstack[0].FunctionName);
            Assert.Equal(42, loaded.Callstack[0].LineNumber);

            bool saved = true;
            // Saving into a folder that does not exist returns false, and Dialogs.Answer takes the
            // dialog raised along the way. saved starts true, so only this assignment can make it
            // false.
            Dialogs.Answer(() => saved = report.SaveToXml(Path.Combine(file + ".fehlt", "report.bug")));
            Assert.False(saved);
        }

        [Fact]
        public void ToolbarDefinitionsAreWrittenAndReadBack()
        {
            ToolDisplayProperties tool = new ToolDisplayProperties();
            tool.ToolId = Guid.NewGuid();
            tool.Caption = "Speichern";
            tool.ToolTip = "Beleg speichern";
            tool.ShortCut = Shortcut.CtrlS;
            tool.ToolBar = new ToolBarSettings();
            tool.ToolBar.ToolBarId = Guid.NewGuid();
            tool.ToolBar.Caption = "Standard";
            tool.Menu = new MenuSettings();
            tool.Menu.MenuItemId = Guid.NewGuid();
            tool.Menu.Caption = "Datei";
            string file = Path.Combine(Output.Scratch(), "tools.xml");
            // The same tool is saved twice.
            new ToolBarItemXmlManager().SaveFile(file, new[] { tool, tool });

            ToolDisplayProperties[] loaded = new ToolBarItemXmlManager().LoadFromFile(file);
            // Only one entry comes back, so the duplicate does not survive the round trip;
            // Assert.Single also returns that entry.
            ToolDisplayProperties read = Assert.Single(loaded);
            Assert.Equal(tool.ToolId, read.ToolId);
            Assert.Equal("Speichern", read.Caption);
            Assert.Equal("Beleg speichern", read.ToolTip);
            Assert.Equal(Shortcut.CtrlS, read.ShortCut);
            Assert.Equal(tool.ToolBar.ToolBarId, read.ToolBar.ToolBarId);
            Assert.Equal("Standard", read.ToolBar.Caption);
            Assert.Equal("Datei", read.Menu.Caption);
            // XML with a different root element throws XmlException instead of giving an empty
            // array.
            Assert.Throws<System.Xml.XmlException>(() => new ToolBarItemXmlManager().LoadFromXml("<andere/>"));
        }
    }
}
