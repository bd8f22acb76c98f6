/*
 * Shows a small topmost window at the lower right of the primary screen offering to install a
 * ready update. DisplayTrayMsg only stores the program data and the display time. The message
 * text, the position and the auto-close timer are set when the window becomes visible, so
 * DisplayTrayMsg must come before it is shown. Closing by the user and "Später" only hide the
 * window, so the same instance can be shown again. "Jetzt installieren" hides it and raises
 * OnInstallVM2000ButtonClicked with the stored ids.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Rallerel.Gui.UpdateClientKonfiguration
{
    /// <summary>
    /// Hinweisfenster über dem Infobereich, das eine bereitstehende Installation anbietet.
    /// </summary>
    public class TrayPopUpMesssage : Form
    {
        /// <summary>
        /// The parameters are the program id, then the settings id.
        /// </summary>
        public delegate void delInstallVM2000ButtonClicked(Guid programId, Guid settingsId);

        /// <summary>
        /// Der Benutzer will die Installation jetzt starten.
        /// </summary>
        public event delInstallVM2000ButtonClicked OnInstallVM2000ButtonClicked;

        private readonly Label lblMessage = new Label();
        private readonly Button btnInstall = new Button();
        private readonly Button btnLater = new Button();
        /// <summary>
        /// This is a Windows Forms timer, so Tick runs on the UI thread and can hide the form
        /// directly.
        /// </summary>
        private readonly Timer closeTimer = new Timer();
        /// <summary>
        /// When set, a second line is added to the message.
        /// </summary>
        private bool criticalUpdate;

        public TrayPopUpMesssage()
        {
            Text = "Updateclient Information";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(320, 120);
            lblMessage.SetBounds(10, 10, 300, 65);
            btnInstall.SetBounds(110, 85, 110, 25);
            btnInstall.Text = "Jetzt installieren";
            btnInstall.Click += new EventHandler(btnInstall_Click);
            btnLater.SetBounds(230, 85, 80, 25);
            btnLater.Text = "Später";
            btnLater.Click += delegate { Hide(); };
            closeTimer.Tick += delegate { closeTimer.Stop(); Hide(); };
            Controls.Add(lblMessage);
            Controls.Add(btnInstall);
            Controls.Add(btnLater);
            AcceptButton = btnInstall;
            CancelButton = btnLater;
        }

        public string ProgramName { get; set; }

        public string ProgramVersion { get; set; }

        public Guid ProgramId { get; set; }

        public Guid SettingsId { get; set; }

        /// <summary>
        /// Eine Installation wurde über das Fenster gestartet und läuft noch.
        /// </summary>
        public bool IsInstalling { get; set; }

        /// <summary>
        /// Mirrors Visible, which is also false after the timer or the buttons have hidden the
        /// window.
        /// </summary>
        public bool IsPoppedUp
        {
            get { return Visible; }
        }

        /// <summary>
        /// Übernimmt die Angaben zum Programm; das Fenster schließt sich nach showTime Millisekunden.
        /// </summary>
        public void DisplayTrayMsg(string programName, string programVersion, Guid programId, Guid settingsId, int showTime, bool critical)
        {
            ProgramName = programName;
            ProgramVersion = programVersion;
            ProgramId = programId;
            SettingsId = settingsId;
            criticalUpdate = critical;
            // The display time is at least one second. For example, a showTime of 0 or 500 gives
            // an Interval of 1000.
            closeTimer.Interval = Math.Max(showTime, 1000);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible)
            {
                // The text is built on each show from the values stored by DisplayTrayMsg.
                lblMessage.Text = "Für " + ProgramName + " steht die Version " + ProgramVersion + " zur Installation bereit."
                    + (criticalUpdate ? "\nEs handelt sich um ein wichtiges Update." : "");
                Rectangle area = Screen.PrimaryScreen.WorkingArea;
                // The window is placed 10 pixels from the right and bottom edges of the working
                // area, which excludes the taskbar.
                Location = new Point(area.Right - Width - 10, area.Bottom - Height - 10);
                // The timer starts with each show. Its Tick stops it and hides the window, so each
                // show closes once.
                closeTimer.Start();
            }
            base.OnVisibleChanged(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Cancelling the close and hiding instead keeps the form and its stored data for
                // the next show.
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }

        private void btnInstall_Click(object sender, EventArgs e)
        {
            Hide();
            // The flag is set before the event is raised, so handlers already see it as true.
            IsInstalling = true;
            if (OnInstallVM2000ButtonClicked != null)
                OnInstallVM2000ButtonClicked(ProgramId, SettingsId);
        }
    }
}
