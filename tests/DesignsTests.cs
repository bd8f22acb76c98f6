/*
 * Drives the form manager in MDI style with screens that add nothing to ModuleBaseForm. One screen
 * is opened and closed by id, one is closed through its host form, and one, from an intermediate
 * subclass, cancels its closing and has its caption copied to its host.
 */
using System;
using System.Windows.Forms;
using Rallerel.Herkules.Designs;
using Rallerel.Herkules.SharedInterfaces.Factorys;
using Rallerel.Herkules.SharedInterfaces.GUI;
using Xunit;
using Kernel = Rallerel.Herkules.Kernel.Kernel;

namespace UpdateClient.Tests
{
    public class TestScreen : ModuleBaseForm
    {
    }

    public class IndirectTestScreen : TestScreen
    {
    }

    /// <summary>The form manager of Rallerel.Herkules.Designs with a module screen.</summary>
    public class DesignsTests
    {
        [Fact]
        public void MdiScreensAreAskedOnceAndAClosedScreenIsNoLongerActive()
        {
            DevExpressFormManager manager = new DevExpressFormManager(Kernel.Instance);
            // The toolbar reads the kernel's own (SDI) form manager on each change of the active screen.
            if (Kernel.Instance.GUIManager.FormManager == null)
                Kernel.Instance.AddFormManager(new DevExpressFormManager(Kernel.Instance), DisplayType.DevExpress);
            using (Form parent = new Form())
            {
                parent.IsMdiContainer = true;
                parent.Show();
                manager.FormStyle = FormStyle.MdiStyle;
                manager.MdiParentForm = parent;
                TestScreen first = new TestScreen();
                int closing = 0;
                first.OnFormClosing += delegate { closing++; };
                Guid id = Guid.NewGuid();
                manager.OpenForm(id, first);
                Assert.True(manager.CloseForm(id));
                // DoEvents runs the pending messages before the count is read: the closing handler
                // must have run exactly once. A second CloseForm for the same id then returns
                // false.
                Application.DoEvents();
                Assert.Equal(1, closing);
                Assert.False(manager.CloseForm(id));

                TestScreen second = new TestScreen();
                manager.OpenForm(Guid.NewGuid(), second);
                Assert.Same(second, manager.ActiveForm);
                ((Form)second.Parent).Close();
                Assert.Null(manager.ActiveForm);

                // A screen deriving through an intermediate class is asked too, and its caption followed.
                IndirectTestScreen third = new IndirectTestScreen();
                // Setting Cancel keeps the host open, which the Visible assert after Close checks.
                third.OnFormClosing += delegate(object sender, System.ComponentModel.CancelEventArgs e) { e.Cancel = true; };
                manager.OpenForm(Guid.NewGuid(), third);
                third.Caption = "Dritter";
                Assert.Equal("Dritter", ((Form)third.Parent).Text);
                ((Form)third.Parent).Close();
                Assert.True(third.Parent.Visible);
                // Called on a screen whose close was cancelled; this passes when it throws
                // nothing.
                third.SetPopUpContextMenu(third, "Menü");
            }
        }
    }
}
