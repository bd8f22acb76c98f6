/*
 * Keeps the main form invisible at all times. It is set up minimized, borderless and without a
 * taskbar entry, and it hides itself after construction, when shown, and after any resize.
 */
using System;
using System.Windows.Forms;

namespace UpdateClient
{
    public partial class UpdateclientMainForm : Form
    {
        public UpdateclientMainForm()
        {
            InitializeComponent();
            this.Hide();
        }

        private void UpdateclientMainForm_SizeChanged(object sender, EventArgs e)
        {
            // A resize or restore is undone by forcing the form back to minimized before hiding
            // it.
            WindowState = FormWindowState.Minimized;
            this.Hide();
        }

        private void UpdateclientMainForm_Shown(object sender, EventArgs e)
        {
            this.Hide();
        }
    }
}
