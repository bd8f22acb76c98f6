using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Rallerel.Bl.UpdateClient;
using Rallerel.Bl.UpdateClient.UpdateMgr;
using static Rallerel.Dal.IUpdateClient.UpdateClient;

namespace Rallerel.Gui.UpdateClientKonfiguration
{
    /// <summary>
    /// Ein Formular, in welchem die Zeitspanne eingestellt werden kann, in welcher der Benutzer
    /// erinnert werden soll, wenn Installationserinnerungen vorliegen.
    /// </summary>
    public partial class UpdateReminderConfigurationForm : Form
    {
        #region Konstruktor

        /// <summary>
        /// Initialisiert eine neue Instanz der Klasse 
        /// <see cref="UpdateReminderConfigurationForm"/>.
        /// </summary>
        public UpdateReminderConfigurationForm()
        {
            InitializeComponent();
            // Start as Cancel so that closing the form any other way than OK or Enter reports a
            // cancel to the caller.
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion //Konstruktor

        #region Benutzerdefinierte Methoden

        /// <summary>
        /// behandelt den OK-Button-Click-Event.
        /// </summary>
        /// <param name="sender">Das sender-Objekt.</param>
        /// <param name="e">Die Ereignisparameter.</param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The reminder is restarted only after a successful save. The dialog still returns OK
            // and hides when saving fails.
            bool isSaved = this.SaveSettings(this.TimeInterval);
            if (isSaved)
                this.RefreshInstallationReminder(this.TimeInterval);
            this.DialogResult = DialogResult.OK;
            this.Hide();
        }

        /// <summary>
        /// behandelt den Button-Click-Event den Abbrechen-Button.
        /// </summary>
        /// <param name="sender">Das sender-Objekt.</param>
        /// <param name="e">Die Ereignisparameter.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Hide();
        }

        /// <summary>
        /// Gibt den Wert für das Erinnerungsintervall in Millisekunden zurück oder legt ihn fest.
        /// </summary>
        /// <value>The numeric awaiting time value.
        /// <para>/</para>
        /// Der numerische Wartezeit-Wert.</value>
        public int TimeInterval
        {
            get
            {
                // The control holds whole minutes from 1 to 1440, so the result runs from 60000 to
                // 86400000 ms. For example, 5 minutes gives 300000.
                return (int)(numericTimeSpan.Value * 60000);
            }
            set
            {
                // Integer division drops partial minutes, so 119999 ms becomes 1 minute. Any value
                // under one minute or over one day falls back to 1 minute, which keeps the control
                // within its Minimum and Maximum.
                if ((value / 60000 >= 1) && (value / 60000 <= 1440))
                {
                    numericTimeSpan.Value = (value / 60000);
                }
                else
                {
                    numericTimeSpan.Value = 1;
                }
                
            }
        }

        /// <summary>
        /// Speichert die Einstellungen in der Datenbank.
        /// </summary>
        /// <param name="timeValue">Der Zeitwert.</param>
        /// <returns><c>true</c> wenn der Zeitwert gespeichert wurde, andernfalls <c>false</c>.</returns>
        public bool SaveSettings(int timeValue)
        {
            // A null list inserts a new row. A non-empty list updates only the first row. An empty
            // list writes nothing and returns false.
            bool isSaved = false;
            try
            {
                List<InstallationReminderRow> installationReminders = DbAccess.Settings.GetInstallationReminders();
                if (installationReminders == null)
                {
                    DbAccess.Settings.InsertInstallationReminderSetting(timeValue);
                    isSaved = true;
                }
                else
                {
                    if (installationReminders.Count > 0)
                    {
                        isSaved = DbAccess.Settings.ChangeInstallationReminder(installationReminders[0].InstallationReminderId, timeValue);
                        Logger.Info("Einstellungsprogramm: Die Zeitspanne des Installationserinnerungsdialogs wurde geändert auf " + timeValue.ToString() + " ms.");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Einstellungsprogramm: Ein Fehler ist beim Ändern der Zeitspanne des Installationserinnerungsdialogs aufgetreten: " + ex.ToString());
                isSaved = false;
            }

            return isSaved;
        }

        /// <summary>
        /// Verändert das sich die Zeitspanne des Installationserinnerungsdialogs beim
        /// Ändern der Wartezeit automatisch mitändert.
        /// </summary>
        /// <param name="Interval">The interval.
        /// <para>/</para>
        /// Die Zeitspanne.</param>
        public void RefreshInstallationReminder(int Interval)
        {
            // The reminder is stopped and started before the new span is assigned.
            UpdateManager.Installations.StopInstallationReminder();
            UpdateManager.Installations.StartInstallationReminder();
            // Interval is read as milliseconds. For example, 300000 gives a span of 5 minutes.
            UpdateManager.Installations.ErinnerungsZeitspanne = new TimeSpan(0, 0, 0, 0, Interval);
        }

        /// <summary>
        /// Behandelt den KeyDown-Event der Numeric-Zeit-TextBox.
        /// </summary>
        /// <param name="sender">Das sender-Objekt.</param>
        /// <param name="e">Die Ereignisparameter.</param>
        private void numericTimeSpan_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter saves and closes the dialog exactly like the OK button.
            if (e.KeyCode == Keys.Return)
            {
                bool isSaved = this.SaveSettings(this.TimeInterval);
                if (isSaved)
                    this.RefreshInstallationReminder(this.TimeInterval);
                this.DialogResult = DialogResult.OK;
                this.Hide();
            }
        }

        #endregion //Benutzerdefinierte Methoden

        private void UpdateReminderConfigurationForm_Load(object sender, EventArgs e)
        {

        }
    }
}
