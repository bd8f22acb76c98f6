/*
 * Shows the registered programs in a list view with their version, status and download progress,
 * and drives the tray menu of the update client. Background code reports through
 * ChangeProgramStatus and ChangeProgressStatus. Statuses are kept in a locked dictionary keyed by
 * settings id, so they survive each rebuild of the list by RefreshProgramList. Each row is found
 * by its Name, which is the settings id as text, and its Tag holds the application id and the
 * settings id. ProgramIds, SelectedProgram and the menu handlers read that Tag. Menu items either
 * act directly through the update managers or raise the form's events for a subscriber to handle.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Rallerel.Bl.UpdateClient;
using Rallerel.Bl.UpdateClient.UpdateMgr;
using Rallerel.Gui.IUpdateClientKonfiguration;
using Rallerel.Gui.UpdateClientKonfiguration.Managers;
using Rallerel.UpdateClient;
using static Rallerel.Dal.IUpdateClient.UpdateClient;

namespace Rallerel.Gui.UpdateClientKonfiguration
{
    /// <summary>
    /// Das Hauptformular: die registrierten Programme mit Version, Status und Downloadfortschritt,
    /// und das Symbol im Infobereich mit dem Menü des Updateclients.
    /// </summary>
    public partial class MainConfigurationForm : Form, IMainConfigurationForm
    {
        #region Felder
        /// <summary>
        /// Status je Updateeinstellung (SettingsId).
        /// </summary>
        private readonly Dictionary<Guid, Status> programStatus = new Dictionary<Guid, Status>();
        #endregion

        #region Events
        /// <summary>
        /// The four events are raised only by the matching menu handlers below, and only when
        /// someone has subscribed.
        /// </summary>
        public event OnInstallPackageClicked OnInstallPackageClicked;
        public event OnChangeAdminPasswordClicked OnChangeAdminPasswordClicked;
        public event OnRefreshProgramsListClicked OnRefreshProgramsListClicked;
        public event OnChangeReminderTimeIntervalClicked OnChangeReminderTimeIntervalClicked;
        #endregion

        public MainConfigurationForm()
        {
            InitializeComponent();
            // Endet die Anwendung des Plug-ins (StopApplication), verschwindet ihr Symbol aus dem Infobereich.
            // Ihre Nachrichtenschleife ist dann schon beendet; unter Mono erreicht das Ausblenden den X-Server
            // erst sicher mit einer Anfrage, auf die er antwortet, hier der nach der Mausposition.
            Application.ApplicationExit += delegate { notifyIcoUpdateClient.Visible = false; GC.KeepAlive(Cursor.Position); };
        }

        #region IMainConfigurationForm
        /// <summary>
        /// Keeps at most 63 characters, the limit NotifyIcon.Text accepts. For example, a
        /// 70-character text is cut to its first 63 characters.
        /// </summary>
        public void ChangeNotifyIconText(string text)
        {
            OnUiThread(delegate { notifyIcoUpdateClient.Text = text.Length > 63 ? text.Substring(0, 63) : text; });
        }

        public void ChangeProgramStatus(Guid programId, Guid settingsId, Status status, string currentVersion, string destinationVersion, string progress)
        {
            // The dictionary is written here from reporting threads and read from the UI thread,
            // so every access takes this lock. The status is stored before the UI update, so
            // GetProgramStatus returns it even if no row exists yet.
            lock (programStatus)
                programStatus[settingsId] = status;
            OnUiThread(delegate
            {
                ListViewItem item = FindItem(settingsId);
                // A settings id that has no row yet causes one reload of the list from the store
                // and a second lookup. If it is still missing, only the stored status remains.
                if (item == null)
                {
                    RefreshProgramList();
                    item = FindItem(settingsId);
                }
                if (item != null)
                {
                    // Sub-item indices follow the column order built in RefreshProgramList: 2 is
                    // the current version, 3 the target version, 4 the status and 5 the progress.
                    item.SubItems[4].Text = StatusText(status);
                    // Empty strings leave a column unchanged, so callers pass "" to update only
                    // the status. For example, progress "40" is shown as "40 %".
                    if (!string.IsNullOrEmpty(currentVersion))
                        item.SubItems[2].Text = currentVersion;
                    if (!string.IsNullOrEmpty(destinationVersion))
                        item.SubItems[3].Text = destinationVersion;
                    if (!string.IsNullOrEmpty(progress))
                        item.SubItems[5].Text = progress + " %";
                }
            });
        }

        /// <summary>
        /// Only the progress column changes, and the status dictionary is not touched.
        /// </summary>
        public void ChangeProgressStatus(Guid settingsId, int progressPercentage)
        {
            MethodInvoker action = delegate
            {
                ListViewItem item = FindItem(settingsId);
                if (item != null)
                    item.SubItems[5].Text = progressPercentage + " %";
            };
            // Der Fortschritt wird ohne Warten an den UI-Thread gegeben, damit er den Download nicht aufhält.
            if (InvokeRequired && IsHandleCreated)
                BeginInvoke(action);
            else
                action();
        }

        public void ShowPopupMessage(int timeout, string title, string text)
        {
            OnUiThread(delegate { notifyIcoUpdateClient.ShowBalloonTip(timeout, title, text, ToolTipIcon.Info); });
        }

        public void ShowPopUpErrorMessage(int timeout, string title, string text)
        {
            OnUiThread(delegate { notifyIcoUpdateClient.ShowBalloonTip(timeout, title, text, ToolTipIcon.Error); });
        }
        #endregion

        #region Programmliste
        /// <summary>
        /// The status is keyed by settingsId. Settings with no reported status count as Installed.
        /// </summary>
        public Status GetProgramStatus(Guid programId, Guid settingsId)
        {
            Status status;
            lock (programStatus)
                return programStatus.TryGetValue(settingsId, out status) ? status : Status.Installed;
        }

        public void RedrawListView()
        {
            OnUiThread(delegate { lvPrograms.Refresh(); });
        }

        /// <summary>
        /// Lädt die Programme mit ihren Einstellungen aus dem Speicher in die Liste.
        /// </summary>
        public void RefreshProgramList()
        {
            // The list is cleared and rebuilt completely between BeginUpdate and EndUpdate, so it
            // is redrawn once rather than once for each added row.
            OnUiThread(delegate
            {
                lvPrograms.BeginUpdate();
                lvPrograms.Items.Clear();
                foreach (ApplicationRow application in Rallerel.Bl.UpdateClient.DbAccess.Program.GetApplications())
                {
                    foreach (ApplicationSettingsRow settings in Rallerel.Bl.UpdateClient.DbAccess.Program.GetApplicationSettingsByApplicationId(application.ApplicationId))
                    {
                        // There is one row per application settings entry, so an application with
                        // two settings entries appears twice. The target version and progress
                        // columns start empty, and the status comes from the dictionary, so a
                        // rebuild keeps the last reported status.
                        ListViewItem item = new ListViewItem(new string[] {
                            application.Name,
                            settings.IsSerialNumberNull() ? "" : settings.SerialNumber,
                            settings.IsCurrentVersionNull() ? "" : settings.CurrentVersion,
                            "",
                            StatusText(GetProgramStatus(settings.ApplicationId, settings.SettingsId)),
                            "" });
                        // FindItem depends on this Name, and the other lookups depend on the Tag,
                        // with the application id at index 0 and the settings id at index 1.
                        item.Name = settings.SettingsId.ToString();
                        item.Tag = new Guid[] { settings.ApplicationId, settings.SettingsId };
                        lvPrograms.Items.Add(item);
                    }
                }
                lvPrograms.EndUpdate();
            });
        }

        /// <summary>
        /// Startet den Download aller Programme, für die ein Update bereitsteht.
        /// </summary>
        public void DownloadAllAvailableUpdates()
        {
            // The list of ids is a snapshot taken on the UI thread. A connection is dialled before
            // each program, and only programs whose order StartAuftrag accepts are marked
            // Downloading, with empty strings so that their versions and progress stay as they
            // are.
            foreach (Guid[] ids in ProgramIds(Status.UpdateAvailable))
            {
                ConnectionManager.DialUp();
                if (UpdateManager.Download.StartAuftrag(ids[0], ids[1]))
                    ChangeProgramStatus(ids[0], ids[1], Status.Downloading, "", "", "");
            }
        }

        /// <summary>
        /// Füllt das Einstellungsformular mit den gespeicherten Einstellungen eines Programms.
        /// </summary>
        public void FillSettingsFormular(ProgramModuleBase module, SettingsRow settings, ApplicationRow application)
        {
            ProgramUpdateConfigurationForm form = Forms.UpdateSettingsForm;
            // Only the first application settings row of the settings is used.
            ApplicationSettingsRow applicationSettings = settings.GetApplicationSettingsRows()[0];
            form.ProgramId = application.ApplicationId;
            form.SettingsId = settings.SettingsId;
            form.InstallationPath = applicationSettings.IsInstallationPathNull() ? "" : applicationSettings.InstallationPath;
            // A daily update is passed as -1, otherwise the stored weekday value is passed.
            form.SelectedTimeObjectValue = settings.DailyUpdate ? -1 : settings.WeekdayUpdate;
            form.SelectedDayTime = settings.CheckForUpdateTime;
            // Without a loaded module, the form shows the update as not fully automatic.
            form.FullyAutomaticUpdate = module != null && module.UpdateSettings.IsFullyAutomatic;
            form.UpdBehaviour = settings.UpdateBehaviour;
            form.InstallationDays = settings.InstallationDays;
        }

        private ListViewItem FindItem(Guid settingsId)
        {
            // Find matches the item Name key, which is the settings id text, without searching
            // sub-items. Only the first match is returned, and null when there is none.
            ListViewItem[] items = lvPrograms.Items.Find(settingsId.ToString(), false);
            return items.Length > 0 ? items[0] : null;
        }

        /// <summary>
        /// Programm- und Einstellungs-Id der Programme mit dem Status.
        /// </summary>
        private List<Guid[]> ProgramIds(Status status)
        {
            List<Guid[]> ids = new List<Guid[]>();
            // Invoke runs the loop synchronously on the UI thread, so the list is complete when it
            // is returned.
            OnUiThread(delegate
            {
                foreach (ListViewItem item in lvPrograms.Items)
                {
                    Guid[] itemIds = (Guid[])item.Tag;
                    if (GetProgramStatus(itemIds[0], itemIds[1]) == status)
                        ids.Add(itemIds);
                }
            });
            return ids;
        }

        /// <summary>
        /// Das gewählte Programm, oder das einzige der Liste.
        /// </summary>
        private Guid[] SelectedProgram
        {
            get
            {
                // The first selected row wins. With nothing selected, the list must hold exactly
                // one row. For example, three rows with no selection give null.
                if (lvPrograms.SelectedItems.Count > 0)
                    return (Guid[])lvPrograms.SelectedItems[0].Tag;
                return lvPrograms.Items.Count == 1 ? (Guid[])lvPrograms.Items[0].Tag : null;
            }
        }

        private static string StatusText(Status status)
        {
            // Completed and Installed share the text "Installiert", NoChangesNeeded and up_to_date
            // share "Aktuell", and any other value gives an empty text.
            switch (status)
            {
                case Status.Searching: return "Suche nach Updates";
                case Status.NoChangesNeeded: return "Aktuell";
                case Status.UpdateAvailable: return "Update verfügbar";
                case Status.Downloading: return "Wird heruntergeladen";
                case Status.DownloadCompleted: return "Heruntergeladen";
                case Status.ReadyToInstall: return "Bereit zur Installation";
                case Status.Installation: return "Wird installiert";
                case Status.Completed: return "Installiert";
                case Status.Installed: return "Installiert";
                case Status.up_to_date: return "Aktuell";
                default: return "";
            }
        }

        /// <summary>
        /// From another thread, once the handle exists, this blocks until the UI thread has run the
        /// action. Otherwise the action runs directly on the calling thread.
        /// </summary>
        private void OnUiThread(MethodInvoker action)
        {
            if (InvokeRequired && IsHandleCreated)
                Invoke(action);
            else
                action();
        }
        #endregion

        #region Menü
        private void mnuOpen_Click(object sender, EventArgs e)
        {
            Forms.ShowMainConfigurationForm();
        }

        private void mnuSearch_Click(object sender, EventArgs e)
        {
            List<SettingsRow> settings = new List<SettingsRow>();
            // The SettingsRow of every properly configured program is collected and handed to the
            // request manager as one search.
            foreach (ApplicationSettingsRow program in UpdateClientManager.LoadProperConfiguredPrograms())
                settings.Add(program.SettingsRow);
            UpdateManager.RequestManager.SearchForProgrammUpdate(settings);
        }

        private void mnuDownload_Click(object sender, EventArgs e)
        {
            DownloadAllAvailableUpdates();
        }

        private void mnuInstall_Click(object sender, EventArgs e)
        {
            // Every program that is ready to install is offered. Only when there is none does the
            // selected program, or the single one in the list, take its place, whatever its
            // status.
            List<Guid[]> programs = ProgramIds(Status.ReadyToInstall);
            if (programs.Count == 0 && SelectedProgram != null)
                programs.Add(SelectedProgram);
            foreach (Guid[] ids in programs)
                if (OnInstallPackageClicked != null)
                    OnInstallPackageClicked(this, new OnInstallPackageClickedEventArgs(ids[0], ids[1]));
        }

        /// <summary>
        /// Die Updateeinstellungen des gewählten Programms, nach der Anmeldung als Administrator.
        /// </summary>
        private void mnuSettings_Click(object sender, EventArgs e)
        {
            Guid[] ids = SelectedProgram;
            // Without a selection the handler returns before the administrator login is shown.
            if (ids == null)
                return;
            using (AdminLogin login = new AdminLogin())
            {
                // Only DialogResult.Yes from the login continues. The login dialog is disposed
                // before the settings form opens.
                if (login.ShowDialog() != DialogResult.Yes)
                    return;
            }
            // The time objects are loaded before the settings form is filled and shown. Note that
            // ShowUpdateSettingsForm takes the settings id first and the program id second.
            UpdateConfigurationFormManager.LoadAllTimeObjects();
            FillSettingsFormular(UpdateClientManager.GetModuleByProgramId(ids[0]),
                Rallerel.Bl.UpdateClient.DbAccess.Settings.GetApplicationUpdateSettingsByApplicationSettingsId(ids[0], ids[1]),
                Rallerel.Bl.UpdateClient.DbAccess.Program.GetApplicationById(ids[0]));
            Forms.ShowUpdateSettingsForm(ids[1], ids[0]);
        }

        private void mnuUserAccount_Click(object sender, EventArgs e)
        {
            UserAccountsRow account = Rallerel.Bl.UpdateClient.DbAccess.Settings.GetUserAccount();
            // Without a stored account, the form opens with Guid.Empty and empty fields.
            if (account == null)
                Forms.ShowUserAccountConfigurationForm(Guid.Empty, "", "", "");
            else
                Forms.ShowUserAccountConfigurationForm(account.UserAccountsId, account.UserName, account.Domain, account.Password);
        }

        private void mnuAdminPassword_Click(object sender, EventArgs e)
        {
            if (OnChangeAdminPasswordClicked != null)
                OnChangeAdminPasswordClicked(this, EventArgs.Empty);
        }

        private void mnuReminder_Click(object sender, EventArgs e)
        {
            if (OnChangeReminderTimeIntervalClicked != null)
                OnChangeReminderTimeIntervalClicked(this, EventArgs.Empty);
        }

        private void mnuRefresh_Click(object sender, EventArgs e)
        {
            if (OnRefreshProgramsListClicked != null)
                OnRefreshProgramsListClicked(this, EventArgs.Empty);
        }

        private void mnuHistory_Click(object sender, EventArgs e)
        {
            // The history file is read from the application path. A missing file shows an empty
            // text. The temporary window is modal and is disposed when it closes.
            string file = Path.Combine(UpdateClientManager.Kernel.ApplicationEnvironment.ApplicationPath, Statusmanager.HistoryFileName);
            using (Form history = new Form())
            {
                TextBox text = new TextBox();
                text.Multiline = true;
                text.ReadOnly = true;
                text.ScrollBars = ScrollBars.Both;
                text.Dock = DockStyle.Fill;
                text.Text = File.Exists(file) ? File.ReadAllText(file) : "";
                history.Text = "Verlauf";
                history.ClientSize = new System.Drawing.Size(640, 400);
                history.Controls.Add(text);
                history.ShowDialog();
            }
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            // The icon is hidden and the connection hung up by hand, because Environment.Exit ends
            // the process without going through Application.Exit, so the ApplicationExit handler
            // from the constructor does not run.
            notifyIcoUpdateClient.Visible = false;
            ConnectionManager.HangUp();
            // Beendet den ganzen Updateclient, auch den Host, dessen Formular in einer anderen AppDomain läuft.
            Environment.Exit(0);
        }

        /// <summary>
        /// Schließen blendet das Formular nur aus; der Updateclient läuft im Infobereich weiter.
        /// </summary>
        private void MainConfigurationForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close by the user is cancelled. Closing for shutdown or application exit goes
            // through normally.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
        #endregion
    }
}
