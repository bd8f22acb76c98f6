/*
 * Shows a modal password prompt that decides whether the configuration program may start,
 * reporting the outcome through DialogResult: Yes grants access, No refuses it. The OK button and
 * the Return key both run CheckPassword, which loads the stored admin login row through Settings,
 * encrypts the typed text and compares it with the stored Password. On success or cancel the form
 * hides rather than closes; a wrong password keeps it open with the field cleared.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Rallerel.Bl.UpdateClient;
using static Rallerel.Bl.UpdateClient.DbAccess;


namespace Rallerel.Gui.UpdateClientKonfiguration
{
	public partial class AdminLogin : System.Windows.Forms.Form
	{
        private DevExpress.XtraEditors.PanelControl pnlSettings;
        private DevExpress.XtraEditors.LabelControl lblPassWordCaption;
        private DevExpress.XtraEditors.TextEdit txtPassword;
        private DevExpress.XtraEditors.PanelControl pnlButtons;
        private DevExpress.XtraEditors.PanelControl pnlBtnOk;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.PanelControl pnlBtnCancel;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.Label lblCaptionImage;
        private System.Windows.Forms.Label lblCaptionText;

        public AdminLogin()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The outcome is refusal until CheckPassword grants access.
            DialogResult = DialogResult.No;
            this.txtPassword.Focus();
        }


        /// <summary>
        /// Kontrolliert das eingegebene Passwort
        /// </summary>
        void CheckPassword()
        {
            // Reset first so that a Yes from an earlier call never carries over into a failed
            // attempt.
            DialogResult = DialogResult.No;

            string strPassword = "";

            Rallerel.Dal.IUpdateClient.UpdateClient.AdminLoginRow mAdminLogin = Settings.GetAdminLogin();

            // When no admin login row is stored, access is granted without comparing any password.
            if (mAdminLogin == null)
            {
                DialogResult = DialogResult.Yes;
                Hide();
            }
            else
            {
                // The comparison is made on the encrypted form: the typed text, even an empty one,
                // is encrypted and then matched against the stored Password string as it is.
                strPassword = EncDecUserAccountPassword.Encrypt(this.txtPassword.Text, UserAccountManager.DecryptRjandaelPassword("ENCRYPTED_KEY_PLACEHOLDER"));

                if (mAdminLogin.Password == strPassword)
                {
                    DialogResult = DialogResult.Yes;
                    Hide();
                }
                else
                {
                    // A wrong password leaves DialogResult at No, keeps the dialog open and writes
                    // a log entry.
                    MessageBox.Show("Das eingebene Passwort ist falsch!", "Falsches Passwort!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Logger.Info("Einstellungsprogramm: Das eingegebene Passwort für das Einstellungsprogramm ist falsch.");                
                }
            }

            // The field is cleared and refocused after every attempt, whether it succeeded or not.
            this.txtPassword.Text = ""; 
            this.txtPassword.Focus();
        }


        private void btnOk_Click(object sender, System.EventArgs e)
        {
            CheckPassword();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Cancel reports No, the same outcome as a refused password.
            DialogResult = DialogResult.No;
            this.txtPassword.Focus();
            Hide();
        }

        private void txtPassword_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Return submits exactly like OK; other keys are left to the text editor.
            if (e.KeyCode == Keys.Return)
            {
                CheckPassword();
            }
        }


        public void FocusPasswordField()
        {
            this.txtPassword.Focus();
        }

        /// <summary>
        /// Runs once the form is visible, because a Focus call made in the constructor has no
        /// effect on a form that is not yet shown; any exception thrown while activating or
        /// focusing is ignored.
        /// </summary>
        private void AdminLogin_Shown(object sender, EventArgs e)
        {
            try
            {
                this.Activate();
                this.Focus();
                this.txtPassword.Focus();
            }
            catch 
	        {		
	        }
        }
	}
}
