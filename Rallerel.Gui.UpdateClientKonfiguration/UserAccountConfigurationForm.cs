using System;
using System.Windows.Forms;
using System.Security;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.Win32.SafeHandles;

using Rallerel.Gui.IUpdateClientKonfiguration;
using Rallerel.Bl.UpdateClient;



namespace Rallerel.Gui.UpdateClientKonfiguration
{
    /// <summary>
    /// Formular zum Angeben, Prüfen und Löschen des Windows Benutzerkontos für Netzwerkinstallationen.
    /// </summary>
    public partial class UserAccountConfigurationForm : Form, IUserAccountConfigurationForm
    {
        // zu setzende Felder
        #region -> Felder <-

        // = Benutzername aus dem Textfeld
        #region -> private string _SelectedUsername <-
        /// <summary>
        /// Feld für den selektierten Benutzernamen
        /// </summary>
        private string _SelectedUsername = "";
        #endregion

        // = Domänenname
        #region -> private string _DomainName <-
        /// <summary>
        /// Feld für den Domänennamen
        /// </summary>
        private string _DomainName = "";
        #endregion

        // = Passwort des Benutzerkontos
        #region -> private string _Password <-
        /// <summary>
        /// Feld für das Passwort des Benutzerkontos
        /// </summary>
        private string _Password = "";
        #endregion

        // = Passwort als SecureString
        #region -> private SecureString _SecurePassword <-
        /// <summary>
        /// Feld für das Passwort des Benutzerkontos als SecureString
        /// </summary>
        private SecureString _SecurePassword = new SecureString();
        #endregion

        // = DB key
        #region -> private Guid _UserAccountId <-
        /// <summary>
        /// Feld für die Id des Benutzerkontos
        /// </summary>
        private Guid _UserAccountId = Guid.Empty;
        #endregion 
        #endregion

        // Eventhandler für diee verschiedenen Ereignisse
        #region -> Eventhandler <-

        // Speichern des Benutzerkontos
        #region -> Event: public event OnSaveUserAccountClicked OnSaveUserAccountClicked <-
        /// <summary>
        /// Wird ausgelöst, wenn ein gültiges Benutzerkonto gespeichert werden soll
        /// </summary>
        public event OnSaveUserAccountClicked OnSaveUserAccountClicked;
        #endregion

        // Löschen des Benutzerkontos
        #region -> Event: public event OnDeleteUserAccountClicked OnDeleteUserAccountClicked <-
        /// <summary>
        /// Wird ausgelöst, wenn das Benutzerkonto gelöscht werden soll
        /// </summary>
        public event OnDeleteUserAccountClicked OnDeleteUserAccountClicked;
        #endregion 

        #endregion

        // Konstruktor
        #region -> Konstruktor <-
        public UserAccountConfigurationForm()
        {
            InitializeComponent();
            // This runs before the form is shown. SetFocus and the button handlers set the focus
            // again later.
            this.txtUserName.Focus();
        }
        #endregion

        // Eventhandlingroutinen
        #region -> Eventhandlingroutinen <-

        // zum ausfüllen und übernehmen
        #region -> private void btnOk_Click(object sender, EventArgs e) <-
        /// <summary>
        /// Klick auf die OK Schaltfläche
        /// Es wird die OnSaveUserAccountClicked Eventhandlingroutine aufgerufen,
        /// welche vom Einstellungsdialog behandelt wird und nach weiteren Validierungen die Daten weiterverarbeitet.
        /// </summary>
        /// <param name="sender">Objektreferenz</param>
        /// <param name="e">Ereignis Argumente</param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // nur wenn Usernamen eingegeben wurde
            if (!string.IsNullOrEmpty(txtUserName.Text) && !string.IsNullOrEmpty(txtPassword.Text)) 
            {
                // behandeln, dann schließen
                this.AcceptUserInput(true);
            }
            else
            {
                // schließen, ohne zu behandeln.......
                this.Hide();
            }
           
            // Focus goes back to the user name whether or not the input was accepted, so the next
            // Show starts there.
            txtUserName.Focus();
        }
        #endregion 

        // Abbrechen
        #region -> private void btnCancel_Click(object sender, EventArgs e) <-
        /// <summary>
        /// Klick auf die Abbrechen Schaltfläche
        /// </summary>
        /// <param name="sender">Objektreferenz</param>
        /// <param name="e">Ereignis Argumente</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Hide instead of Close keeps the instance and its entered values for the next Show.
            // The designer also sets DialogResult.Cancel on this button.
            this.Hide();
            txtUserName.Focus();
        }
        #endregion 

        // übernehmen
        #region -> private void btnAccept_Click(object sender, EventArgs e) <-
        /// <summary>
        /// Klick auf die Übernehmen Schaltfläche
        /// Es wird die OnSaveUserAccountClicked Eventhandlingroutine aufgerufen,
        /// welche vom Einstellungsdialog behandelt wird und nach weiteren Validierungen die Daten weiterverarbeitet.
        /// </summary>
        /// <param name="sender">Objektreferenz</param>
        /// <param name="e">Ereignis Argumente</param>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            // dann Daten zuweisen
            if (!string.IsNullOrEmpty(txtUserName.Text) && !string.IsNullOrEmpty(txtPassword.Text))
            {
                // behandeln, nicht schließen
                this.AcceptUserInput(false);
            }
        }
        #endregion

        // ganz basic: feuert den Click der OK Schaltfläche beim Druck der Eingabetaste
        #region -> private void txtPassword_KeyDown(object sender, KeyEventArgs e) <-
        /// <summary>
        /// ganz basic: feuert den Click der OK Schaltfläche beim Druck der Eingabetaste
        /// </summary>
        /// <param name="sender">Objektreferenz</param>
        /// <param name="e">Ereignis Argumente</param>
        private void txtPassword_KeyDown(object sender, KeyEventArgs e)
        {
            // OK wird ausgelöst
            if (e.KeyCode == Keys.Enter) { this.AcceptUserInput(true); }
        }
        #endregion 
        #endregion

        // entfernen des aktuellen Benutzerkontos
        #region -> private void btnRemove_Click(object sender, EventArgs e) <-
        /// <summary>
        /// entfernen des aktuellen Benutzerkontos
        /// </summary>
        /// <param name="sender">Objektreferenz</param>
        /// <param name="e">Ereignis Argumente</param>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Deleting requires a password too, because DeleteUserAccount first checks the account
            // by logging on with it.
            if (!string.IsNullOrEmpty(txtUserName.Text) && !string.IsNullOrEmpty(txtPassword.Text))
            {
                // behandeln
                this.DeleteUserAccount();
            }
            else 
            {
                // Nothing is checked or deleted here. Only the missing input is reported.
                DevExpress.XtraEditors.XtraMessageBox.Show("Es wurden keine Benutzerdaten eingegeben.",
                                    "Löschen fehlgeschlagen!",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error
                                    );
            }
        }
        #endregion 

        // Öffentlichen Methoden
        #region -> Öffentliche Methoden <-

        // zum setzen des Fokus auf das Textfeld
        #region -> public void SetFocus() <-
        /// <summary>
        /// zum setzen des Fokus auf das Textfeld
        /// </summary>
        public void SetFocus()
        {
            try
            {
                // Focus is set only while the form is visible. A hidden form cannot take focus.
                if (this.Visible)
                {
                    this.txtUserName.Focus();
                }
            }
            catch { }
        }
        #endregion 
        #endregion

        // Eigenschaften des Dialogs
        #region -> Eigenschaften <-

        // = Benutzername aus dem Textfeld
        #region -> public  string SelectedUsername   { get; set; } <-
        /// <summary>
        /// Der selektierte Username im Textfeld
        /// </summary>
        public string SelectedUsername
        {
            get
            {
                // The getter reads the text box again on every access, so callers always get what
                // is typed now and not the last value set.
                _SelectedUsername = txtUserName.Text;
                return _SelectedUsername;
            }
            set
            {
                _SelectedUsername = value;
                txtUserName.Text = _SelectedUsername; 
            }
        }
        #endregion

        // = Domänenname
        #region -> public  string DomainName  { get; set; } <-
        /// <summary>
        /// Domänenname des aktuellen Benutzers
        /// </summary>
        public string DomainName
        {
            get
            {
                // The getter ignores any value set before and always asks UserAccountManager. The
                // setter only fills a label that the designer keeps hidden.
                _DomainName = UserAccountManager.GetUserDomain();
                return _DomainName;
            }
            set
            {
                _DomainName = value;
                lblDomainName.Text = value;
            }
        }
        #endregion

        // = Passwort des Benutzerkontos
        #region -> public  string Password  { get; set; } <-
        /// <summary>
        /// Passwort des Benutzerkontos  ======= Verschlüsselt!!!============
        /// </summary>
        public string Password
        {
            get
            {
                // The value encrypted is the current text box content, not the field. The field is
                // only a marker that a check has run. Each read encrypts again.
                if (!string.IsNullOrEmpty(_Password))
                {
                    _Password = EncDecUserAccountPassword.Encrypt(txtPassword.Text,
                                                                  UserAccountManager.DecryptRjandaelPassword("<ENCRYPTION_KEY>")
                                                                 );
                }
                return _Password;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    // The setter expects encrypted text and puts the decrypted value into both the
                    // field and the text box. Null or empty input clears the field only; the text
                    // box keeps its content.
                    _Password = EncDecUserAccountPassword.Decrypt(value, UserAccountManager.DecryptRjandaelPassword("<ENCRYPTION_KEY>"));
                    txtPassword.Text = _Password;
                }
                else
                {
                    _Password = "";
                }
            }
        }
        #endregion

        // = Passwort als SecureString
        #region -> public  SecureString SecurePassword  { get; set; } <-
        /// <summary>
        /// Passwort des Benutzerkontos als SecureString
        /// </summary>
        public SecureString SecurePassword
        {
            get
            {
                // The form itself never fills this value. It holds whatever a caller assigned, and
                // it starts as an empty SecureString.
                return this._SecurePassword;
            }
            set
            {
                this._SecurePassword = value;
            }
        }
        #endregion 

        // = DB key
        #region -> public Guid UserAccountId { get; set; } <-
        /// <summary>
        /// Id Feld
        /// </summary>
        public Guid UserAccountId { get { return this._UserAccountId; } set { _UserAccountId = value; }  }
        #endregion 
        #endregion

        // lokale Hilfsroutinen
        #region -> Hilfsroutinen <-

        // Prüfung, ob Benutzername und Passort übereinstimmen
        #region -> private bool IsValidUserAccount() <-
        /// <summary>
        /// Prüfung, ob Benutzername und Passort übereinstimmen
        /// </summary>
        /// <returns>true, wenn die Anmeldung mit dem Benutzerkonto gelingt</returns>
        private bool IsValidUserAccount()
        {
            // prüfend
            bool isTrue = true;

            // Variable für Impersonation
            Impersonation impersonation = null;
            try
            {
                // test 
                _Password = this.txtPassword.Text;
                // The logon test is the constructor itself. Any exception it throws counts as an
                // invalid account, and its message is shown unchanged. An empty string is passed
                // as the domain, so only the name typed by the user identifies the account.
                impersonation = new Impersonation(SelectedUsername, string.Empty, this.txtPassword.Text);
            }
            catch (Exception e)
            {
                isTrue = false;
                DevExpress.XtraEditors.XtraMessageBox.Show(e.Message,
                                                            "Fehlerinformation!",
                                                            MessageBoxButtons.OK,
                                                            MessageBoxIcon.Error
                                                            );
            }
            finally
            {
                // The logon is reverted in finally, so a successful check never leaves the thread
                // impersonating the tested account.
                if (impersonation != null) { impersonation.Revert(); }
            }

            // The result is false only when the logon threw. It is true for every input that got
            // through the constructor.
            return isTrue;
        }
        #endregion 

        // Methode zum Löschen des Windows Benutzerkontos
        #region -> private void DeleteUserAccount() <-
        /// <summary>
        /// Methode zum Löschen des Windows Benutzerkontos
        /// </summary>
        private void DeleteUserAccount()
        {
            // wenn gültiges Windows Benutzerkonto
            if (IsValidUserAccount())
            {
                // wenn Eventhandler da
                if (OnDeleteUserAccountClicked != null)
                {
                    // Kontoeinträge löschen
                    // sicherheit abfragen....
                    if ( DevExpress.XtraEditors.XtraMessageBox.Show("Soll das Benutzerkonto jetzt wirklich gelöscht werden?\nEs kann zu Problemen im Programmablauf führen!\nDer Zugriff auf Programminstallationspfade könnte verweigert werden und Installationen fehlschlagen!",
                                                            "Sicherheitsabfrage",
                                                            MessageBoxButtons.YesNo,
                                                            MessageBoxIcon.Question)== DialogResult.Yes)
                    {
                        // Eintrag entfernen
                        OnDeleteUserAccountClicked(this,
                                                   new OnSaveUserAccountClickedEventArgs(UserAccountId, 
                                                                                         SelectedUsername,
                                                                                         UserAccountManager.GetDomainNameFromUser(SelectedUsername),
                                                                                         Password
                                                                                         )
                                                  );

                        // The fields are cleared only after the event has run, because the event
                        // arguments read SelectedUsername and Password when they are built.
                        SelectedUsername = "";
                        txtUserName.Text = "";
                        this.txtPassword.Text = "";
                        // leer werden
                        Password = "";
                        // This is logged only after the user answered Yes and a delete handler is
                        // attached. If the logon fails or the user answers No, nothing is logged
                        // and the input stays.
                        Logger.Info("Einstellungsprogramm: Das Windows Benutzerkonto wurde gelöscht.");
                    }
                }
            }
        }
        #endregion 

        // Methode zum Annehmen der Benutzereingaben
        #region -> private void AcceptUserInput(bool closeForm) <-
        /// <summary>
        /// Methode zum Annehmen der Benutzereingaben
        /// </summary>
        /// <param name="closeForm">Flag, ob das Formular geschlossen werden soll.</param>
        private void AcceptUserInput(bool closeForm)
        {
            // wenn gültiges Windows Benutzerkonto
            if (IsValidUserAccount())
            {
                // dann übernehmen....
                if (OnSaveUserAccountClicked != null)
                {
                    // Speichern auslösen
                    OnSaveUserAccountClicked(this,
                                             new OnSaveUserAccountClickedEventArgs(UserAccountId, 
                                                                                   SelectedUsername,
                                                                                   UserAccountManager.GetDomainNameFromUser(SelectedUsername),
                                                                                   Password
                                                                                   )
                                            );

                    // This is logged only when a save handler is attached. The form still hides
                    // without one, so a valid entry can close the dialog unsaved.
                    Logger.Info("Einstellungsprogramm: Ein valides Windows Benutzerkonto wurde angegeben und gespeichert.");
                }

                // Fenster schließen
                if (closeForm) { this.Hide(); }
            }
        }
        #endregion 

        // Event wird gefeuert, wenn sich die Sichtbarkeit der Form ändert
        #region -> private void UserAccountConfigurationForm_VisibleChanged(object sender, EventArgs e) <-
        /// <summary>
        /// Event wird gefeuert, wenn sich die Sichtbarkeit der Form ändert
        /// </summary>
        /// <param name="sender">Standard param: Eventquellfeld</param>
        /// <param name="e">Standard param: Eventhandlerargumente</param>
        private void UserAccountConfigurationForm_VisibleChanged(object sender, EventArgs e)
        {
        }
        #endregion 
        #endregion

    }
}
