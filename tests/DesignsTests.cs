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

    /// <summary>The form manager of 006 with a module screen.</summary>
    public class DesignsTests
    {
        [Fact]
        public void FormManagerOpensAndClosesAModuleScreen()
        {
            DevExpressFormManager manager = new DevExpressFormManager(Kernel.Instance);
            if (Kernel.Instance.GUIManager.FormManager == null)
                Kernel.Instance.AddFormManager(manager, DisplayType.DevExpress);
            manager.FormStyle = FormStyle.SdiStyle;
            manager.SdiParentControl = new Panel();
            int changes = 0;
            manager.OnActiveFormChanged += delegate { changes++; };
            TestScreen screen = new TestScreen();
            int closing = 0;
            screen.OnFormClosing += delegate { closing++; };
            Guid id = Guid.NewGuid();

            Assert.True(manager.OpenForm(id, screen));
            Assert.Same(screen, manager.ActiveForm);
            Assert.Same(screen, manager.SdiParentControl.Controls[0]);
            Assert.True(changes > 0);

            changes = 0;
            Assert.True(manager.CloseForm(id));
            Assert.Null(manager.ActiveForm);
            Assert.Equal(1, changes);
            Assert.Equal(1, closing);
            Assert.Empty(manager.SdiParentControl.Controls);
            Assert.False(manager.CloseForm(id));
        }
    }
}
