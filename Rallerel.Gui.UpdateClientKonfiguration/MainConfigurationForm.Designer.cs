namespace Rallerel.Gui.UpdateClientKonfiguration
{
    partial class MainConfigurationForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainConfigurationForm));
            this.notifyIcoUpdateClient = new System.Windows.Forms.NotifyIcon(this.components);
            this.cmsUpdateClient = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDownload = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInstall = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUserAccount = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdminPassword = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReminder = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.lvPrograms = new System.Windows.Forms.ListView();
            this.colProgram = new System.Windows.Forms.ColumnHeader();
            this.colSerial = new System.Windows.Forms.ColumnHeader();
            this.colVersion = new System.Windows.Forms.ColumnHeader();
            this.colNewVersion = new System.Windows.Forms.ColumnHeader();
            this.colStatus = new System.Windows.Forms.ColumnHeader();
            this.colProgress = new System.Windows.Forms.ColumnHeader();
            this.cmsUpdateClient.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyIcoUpdateClient
            // 
            this.notifyIcoUpdateClient.ContextMenuStrip = this.cmsUpdateClient;
            this.notifyIcoUpdateClient.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcoUpdateClient.Icon")));
            this.notifyIcoUpdateClient.Text = "Updateclient";
            this.notifyIcoUpdateClient.Visible = true;
            this.notifyIcoUpdateClient.DoubleClick += new System.EventHandler(this.mnuOpen_Click);
            // 
            // cmsUpdateClient
            // 
            this.cmsUpdateClient.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOpen,
            this.mnuSearch,
            this.mnuDownload,
            this.mnuInstall,
            this.mnuSettings,
            this.mnuUserAccount,
            this.mnuAdminPassword,
            this.mnuReminder,
            this.mnuRefresh,
            this.mnuHistory,
            this.mnuExit});
            this.cmsUpdateClient.Name = "cmsUpdateClient";
            // 
            // mnuOpen
            // 
            this.mnuOpen.Image = global::Rallerel.Gui.UpdateClientKonfiguration.Properties.Resources.window_view;
            this.mnuOpen.Name = "mnuOpen";
            this.mnuOpen.Text = "Updateclient öffnen";
            this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
            // 
            // mnuSearch
            // 
            this.mnuSearch.Image = global::Rallerel.Gui.UpdateClientKonfiguration.Properties.Resources.earth_find;
            this.mnuSearch.Name = "mnuSearch";
            this.mnuSearch.Text = "Jetzt nach Updates suchen";
            this.mnuSearch.Click += new System.EventHandler(this.mnuSearch_Click);
            // 
            // mnuDownload
            // 
            this.mnuDownload.Image = global::Rallerel.Gui.UpdateClientKonfiguration.Properties.Resources.download;
            this.mnuDownload.Name = "mnuDownload";
            this.mnuDownload.Text = "Updates jetzt herunterladen";
            this.mnuDownload.Click += new System.EventHandler(this.mnuDownload_Click);
            // 
            // mnuInstall
            // 
            this.mnuInstall.Image = global::Rallerel.Gui.UpdateClientKonfiguration.Properties.Resources.box_software;
            this.mnuInstall.Name = "mnuInstall";
            this.mnuInstall.Text = "Updates jetzt installieren";
            this.mnuInstall.Click += new System.EventHandler(this.mnuInstall_Click);
            // 
            // mnuSettings
            // 
            this.mnuSettings.Image = global::Rallerel.Gui.UpdateClientKonfiguration.Properties.Resources.box_software1;
            this.mnuSettings.Name = "mnuSettings";
            this.mnuSettings.Text = "Updateeinstellungen des Programms";
            this.mnuSettings.Click += new System.EventHandler(this.mnuSettings_Click);
            // 
            // mnuUserAccount
            // 
            this.mnuUserAccount.Name = "mnuUserAccount";
            this.mnuUserAccount.Text = "Benutzerkonto für Installationen";
            this.mnuUserAccount.Click += new System.EventHandler(this.mnuUserAccount_Click);
            // 
            // mnuAdminPassword
            // 
            this.mnuAdminPassword.Name = "mnuAdminPassword";
            this.mnuAdminPassword.Text = "Administratorpasswort ändern";
            this.mnuAdminPassword.Click += new System.EventHandler(this.mnuAdminPassword_Click);
            // 
            // mnuReminder
            // 
            this.mnuReminder.Image = global::Rallerel.Gui.UpdateClientKonfiguration.Properties.Resources.alarmclock;
            this.mnuReminder.Name = "mnuReminder";
            this.mnuReminder.Text = "Installationserinnerung";
            this.mnuReminder.Click += new System.EventHandler(this.mnuReminder_Click);
            // 
            // mnuRefresh
            // 
            this.mnuRefresh.Name = "mnuRefresh";
            this.mnuRefresh.Text = "Programmliste aktualisieren";
            this.mnuRefresh.Click += new System.EventHandler(this.mnuRefresh_Click);
            // 
            // mnuHistory
            // 
            this.mnuHistory.Image = global::Rallerel.Gui.UpdateClientKonfiguration.Properties.Resources.history2;
            this.mnuHistory.Name = "mnuHistory";
            this.mnuHistory.Text = "Verlauf anzeigen";
            this.mnuHistory.Click += new System.EventHandler(this.mnuHistory_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.Image = global::Rallerel.Gui.UpdateClientKonfiguration.Properties.Resources.exit;
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Text = "Updateclient beenden";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // lvPrograms
            // 
            this.lvPrograms.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colProgram,
            this.colSerial,
            this.colVersion,
            this.colNewVersion,
            this.colStatus,
            this.colProgress});
            this.lvPrograms.ContextMenuStrip = this.cmsUpdateClient;
            this.lvPrograms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvPrograms.FullRowSelect = true;
            this.lvPrograms.HideSelection = false;
            this.lvPrograms.MultiSelect = false;
            this.lvPrograms.Name = "lvPrograms";
            this.lvPrograms.TabIndex = 0;
            this.lvPrograms.View = System.Windows.Forms.View.Details;
            this.lvPrograms.DoubleClick += new System.EventHandler(this.mnuSettings_Click);
            this.colProgram.Text = "Programm";
            this.colProgram.Width = 160;
            this.colSerial.Text = "Seriennummer";
            this.colSerial.Width = 100;
            this.colVersion.Text = "Installierte Version";
            this.colVersion.Width = 120;
            this.colNewVersion.Text = "Neue Version";
            this.colNewVersion.Width = 100;
            this.colStatus.Text = "Status";
            this.colStatus.Width = 140;
            this.colProgress.Text = "Fortschritt";
            this.colProgress.Width = 80;
            // 
            // MainConfigurationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 260);
            this.Controls.Add(this.lvPrograms);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainConfigurationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Updateclient - Programme";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainConfigurationForm_FormClosing);
            this.cmsUpdateClient.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.NotifyIcon notifyIcoUpdateClient;
        private System.Windows.Forms.ContextMenuStrip cmsUpdateClient;
        private System.Windows.Forms.ToolStripMenuItem mnuOpen;
        private System.Windows.Forms.ToolStripMenuItem mnuSearch;
        private System.Windows.Forms.ToolStripMenuItem mnuDownload;
        private System.Windows.Forms.ToolStripMenuItem mnuInstall;
        private System.Windows.Forms.ToolStripMenuItem mnuSettings;
        private System.Windows.Forms.ToolStripMenuItem mnuUserAccount;
        private System.Windows.Forms.ToolStripMenuItem mnuAdminPassword;
        private System.Windows.Forms.ToolStripMenuItem mnuReminder;
        private System.Windows.Forms.ToolStripMenuItem mnuRefresh;
        private System.Windows.Forms.ToolStripMenuItem mnuHistory;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.ListView lvPrograms;
        private System.Windows.Forms.ColumnHeader colProgram;
        private System.Windows.Forms.ColumnHeader colSerial;
        private System.Windows.Forms.ColumnHeader colVersion;
        private System.Windows.Forms.ColumnHeader colNewVersion;
        private System.Windows.Forms.ColumnHeader colStatus;
        private System.Windows.Forms.ColumnHeader colProgress;
    }
}
