/*
 * Lets an administrator change the update client's admin password. The user types the current
 * password and the new one twice, and OK or Enter in either new-password box runs AcceptPassword.
 * AcceptPassword calls CheckPasswordAndSave, which reads the three properties (each encrypts its
 * text box content), checks them against the stored admin login through DbAccess.Settings and
 * returns a status code. AcceptPassword turns that code into a message box and a log entry, then
 * always calls ClearPasswords, which empties the boxes and the fields shared with the properties.
 * The form is hidden rather than closed, both on success and on cancel, so one instance can be
 * shown again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Rallerel.Bl.UpdateClient;

namespace Rallerel.Gui.UpdateClientKonfiguration
{
    public class AdminPasswordConfigurationForm : Form
    {
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.PanelControl pnlBtnOk;
        private DevExpress.XtraEditors.PanelControl pnlSettings;
        private System.Windows.Forms.Label lblCaptionImage;
        private DevExpress.XtraEditors.LabelControl lblPassWordCaption;
        private DevExpress.XtraEditors.TextEdit txtPassword;
        private DevExpress.XtraEditors.PanelControl pnlBtnCancel;
        private Label lblCaptionText;
        private DevExpress.XtraEditors.PanelControl pnlButtons;
        private DevExpress.XtraEditors.LabelControl lblNewPasswordCaption;
        private DevExpress.XtraEditors.TextEdit txtNewPassword;
        private DevExpress.XtraEditors.LabelControl lblNewPasswordCaption2;
        private DevExpress.XtraEditors.TextEdit txtNewPasswordConfirm;
        private System.ComponentModel.IContainer components = null;

        public AdminPasswordConfigurationForm()
        {
            InitializeComponent();
            this.txtPassword.Focus();
        }

        /// <summary>
        /// Caches filled by the property getters and setters below; they keep their value until
        /// ClearPasswords resets them to null.
        /// </summary>
        private string _CurrentPassword;

        private string _NewPassword;

        private string _NewPasswordConfirm;

        /// <summary>
        /// Returns -1 when any of the three values is empty or no admin login row exists, 1 when
        /// the stored password differs, 2 when the two new entries differ, 3 when saving fails and
        /// 0 on success. The checks run in that order, so a wrong current password yields 1 even if
        /// the new entries also differ.
        /// </summary>
        public int CheckPasswordAndSave()
        {
            int Result = -1; // keine Aktion möglich, da Passwörter fehlen!

            if (!string.IsNullOrEmpty(CurrentPassword) && !string.IsNullOrEmpty(NewPassword) && !string.IsNullOrEmpty(NewPasswordConfirm))
            {
                // The stored login is read only after all three values are present, so empty input
                // never reaches DbAccess.Settings.
                Rallerel.Dal.IUpdateClient.UpdateClient.AdminLoginRow AdminLogin = DbAccess.Settings.GetAdminLogin();
                if (AdminLogin != null)
                {
                    // Both sides are in encrypted form, because CurrentPassword encrypts the typed
                    // text. For the same reason ChangeAdminLogin below receives the new password
                    // encrypted.
                    if (AdminLogin.Password == CurrentPassword)
                    {
                        if (NewPassword == NewPasswordConfirm)
                        {
                            bool ret = DbAccess.Settings.ChangeAdminLogin(AdminLogin.AdminLoginId, NewPassword);
                            // The id of the row just read is passed, so only that login's password
                            // changes; the bool result picks between 0 and 3.
                            Result = ret ? 0 : 3; // 0: alles OK, 3: Speichern fehlgeschlagen
                        }
                        else
                        {
                            //"Die Passwörter sind nicht gleich."
                            Result = 2;
                        }
                    }
                    else
                    {
                        //"Das aktuelle Passwort stimmt nicht überein."
                        Result = 1;
                    }
                }
            }
            return Result;
        }


        /// <summary>
        /// The getter encrypts the box text with a key from
        /// UserAccountManager.DecryptRjandaelPassword and stores the result in _CurrentPassword.
        /// With an empty box it returns whatever the field last held, which is why ClearPasswords
        /// nulls the fields. The setter decrypts the given value into the field and ignores null or
        /// empty input.
        /// </summary>
        public string CurrentPassword
        {
            get
            {
                if (!string.IsNullOrEmpty(this.txtPassword.Text))
                {
                    _CurrentPassword = EncDecUserAccountPassword.Encrypt(this.txtPassword.Text, UserAccountManager.DecryptRjandaelPassword("ENCRYPTED_KEY_PLACEHOLDER"));
                }
                return _CurrentPassword;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _CurrentPassword = EncDecUserAccountPassword.Decrypt(value, UserAccountManager.DecryptRjandaelPassword("ENCRYPTED_KEY_PLACEHOLDER"));
                }
            }
        }

        /// <summary>
        /// Works like CurrentPassword, but for the first new-password box and _NewPassword.
        /// </summary>
        public string NewPassword
        {
            get
            {
                if (!string.IsNullOrEmpty(this.txtNewPassword.Text))
                {
                    _NewPassword = EncDecUserAccountPassword.Encrypt(this.txtNewPassword.Text, UserAccountManager.DecryptRjandaelPassword("ENCRYPTED_KEY_PLACEHOLDER"));
                }
                return _NewPassword;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _NewPassword = EncDecUserAccountPassword.Decrypt(value, UserAccountManager.DecryptRjandaelPassword("ENCRYPTED_KEY_PLACEHOLDER"));
                }
            }
        }

        /// <summary>
        /// Works like CurrentPassword, but for the confirmation box and _NewPasswordConfirm.
        /// CheckPasswordAndSave compares its encrypted result with NewPassword, so equal typed
        /// texts give equal values.
        /// </summary>
        public string NewPasswordConfirm
        {
            get
            {
                if (!string.IsNullOrEmpty(this.txtNewPasswordConfirm.Text))
                {
                    _NewPasswordConfirm = EncDecUserAccountPassword.Encrypt(this.txtNewPasswordConfirm.Text, UserAccountManager.DecryptRjandaelPassword("ENCRYPTED_KEY_PLACEHOLDER"));
                }
                return _NewPasswordConfirm;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _NewPasswordConfirm = EncDecUserAccountPassword.Decrypt(value, UserAccountManager.DecryptRjandaelPassword("ENCRYPTED_KEY_PLACEHOLDER"));
                }
            }
        }

        /// <summary>
        /// Every result path ends in ClearPasswords, so after any attempt, failed or not, all three
        /// boxes are empty and the user must retype everything.
        /// </summary>
        private void AcceptPassword()
        {
            int returnValue = CheckPasswordAndSave();
            this.txtPassword.Focus();
            if (returnValue == 0) //alles okay, kein Fehler
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Das Passwort wurde erfolgreich geändert.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Logger.Info("Einstellungsprogramm: Das Einstellungspasswort wurde geändert!");
                // Hiding keeps the instance alive for reuse; ClearPasswords below still runs, so
                // the form is empty when it is shown next time.
                this.Hide();
            }
            else
            {
                if (returnValue == -1) // keine Aktion möglich, da Passwörter fehlen!
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Es sind nicht alle Passwortfelder ausgefüllt! Das Passwort konnte nicht geändert werden.", "Falsche Eingabe!"
                        , MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    if (returnValue == 1) // aktuelles Passwort nicht richtig
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("Das aktuelle Passwort stimmt nicht! Das Passwort konnte nicht geändert werden."
                            , "Falsche Eingabe!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Logger.Info("Einstellungsprogramm: Das Einstellungspasswort wurde nicht geändert, da das aktuelle Passwort falsch war!");
                    }
                    else
                    {
                        if (returnValue == 2) //beide Eingaben des neuen Passworts sind unterschiedlich
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show("Die beiden Eingaben des neuen Passworts sind unterschiedlich!" + "\n"
                                + "Das Passwort konnte nicht geändert werden."
                                , "Falsche Eingabe!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Logger.Info("Einstellungsprogramm: Das Einstellungspasswort wurde nicht geändert, da das aktuelle Passwort falsch war!");
                        }
                        else
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show("Das Passwort konnte nicht gespeichert werden.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Logger.Error("Einstellungsprogramm: Das Einstellungspasswort konnte nicht gespeichert werden!");
                        }
                    }
                }
            }
            ClearPasswords();
        }


        private void btnOk_Click(object sender, EventArgs e)
        {
            AcceptPassword();
        }

        /// <summary>
        /// Nulling the cached fields matters. Without it, an emptied box would let its property
        /// return the previous value and pass the empty-field check in CheckPasswordAndSave.
        /// </summary>
        private void ClearPasswords()
        {
            txtPassword.Text = "";
            txtNewPassword.Text = "";
            txtNewPasswordConfirm.Text = "";
            _CurrentPassword = _NewPassword = _NewPasswordConfirm = null;
        }

        /// <summary>
        /// Clears before hiding so a reopened form shows no earlier input.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            ClearPasswords();
            txtPassword.Focus();
            this.Hide();
        }

        /// <summary>
        /// Enter in either new-password box submits the same way as OK; the current-password box
        /// has no such handler.
        /// </summary>
        private void txtNewPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                AcceptPassword();
            }
        }

        private void txtNewPasswordConfirm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                AcceptPassword();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdminPasswordConfigurationForm));
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.pnlBtnOk = new DevExpress.XtraEditors.PanelControl();
            this.pnlSettings = new DevExpress.XtraEditors.PanelControl();
            this.lblNewPasswordCaption2 = new DevExpress.XtraEditors.LabelControl();
            this.txtNewPasswordConfirm = new DevExpress.XtraEditors.TextEdit();
            this.lblNewPasswordCaption = new DevExpress.XtraEditors.LabelControl();
            this.txtNewPassword = new DevExpress.XtraEditors.TextEdit();
            this.lblCaptionImage = new System.Windows.Forms.Label();
            this.lblPassWordCaption = new DevExpress.XtraEditors.LabelControl();
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            this.pnlBtnCancel = new DevExpress.XtraEditors.PanelControl();
            this.lblCaptionText = new System.Windows.Forms.Label();
            this.pnlButtons = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBtnOk)).BeginInit();
            this.pnlBtnOk.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSettings)).BeginInit();
            this.pnlSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewPasswordConfirm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBtnCancel)).BeginInit();
            this.pnlBtnCancel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(5, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(79, 25);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Abbrechen";
            this.btnCancel.ToolTip = "Der Vorgang wird abgebrochen.";
            this.btnCancel.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.btnCancel.ToolTipTitle = "Abbrechen";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(9, 5);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(79, 25);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.ToolTip = "Das eingegebene Passwort wird übernommen.";
            this.btnOk.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.btnOk.ToolTipTitle = "Okay";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // pnlBtnOk
            // 
            this.pnlBtnOk.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlBtnOk.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBtnOk.Controls.Add(this.btnOk);
            this.pnlBtnOk.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBtnOk.Location = new System.Drawing.Point(157, 2);
            this.pnlBtnOk.Name = "pnlBtnOk";
            this.pnlBtnOk.Size = new System.Drawing.Size(93, 38);
            this.pnlBtnOk.TabIndex = 5;
            // 
            // pnlSettings
            // 
            this.pnlSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlSettings.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.pnlSettings.Controls.Add(this.lblNewPasswordCaption2);
            this.pnlSettings.Controls.Add(this.txtNewPasswordConfirm);
            this.pnlSettings.Controls.Add(this.lblNewPasswordCaption);
            this.pnlSettings.Controls.Add(this.txtNewPassword);
            this.pnlSettings.Controls.Add(this.lblCaptionImage);
            this.pnlSettings.Controls.Add(this.lblPassWordCaption);
            this.pnlSettings.Controls.Add(this.txtPassword);
            this.pnlSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSettings.Location = new System.Drawing.Point(0, 68);
            this.pnlSettings.Name = "pnlSettings";
            this.pnlSettings.Size = new System.Drawing.Size(341, 184);
            this.pnlSettings.TabIndex = 3;
            // 
            // lblNewPasswordCaption2
            // 
            this.lblNewPasswordCaption2.Location = new System.Drawing.Point(66, 113);
            this.lblNewPasswordCaption2.Name = "lblNewPasswordCaption2";
            this.lblNewPasswordCaption2.Size = new System.Drawing.Size(212, 13);
            this.lblNewPasswordCaption2.TabIndex = 7;
            this.lblNewPasswordCaption2.Text = "Bitte geben nochmal das neue Passwort ein:";
            // 
            // txtNewPasswordConfirm
            // 
            this.txtNewPasswordConfirm.Location = new System.Drawing.Point(64, 132);
            this.txtNewPasswordConfirm.Name = "txtNewPasswordConfirm";
            this.txtNewPasswordConfirm.Properties.MaxLength = 256;
            this.txtNewPasswordConfirm.Properties.PasswordChar = '*';
            this.txtNewPasswordConfirm.Size = new System.Drawing.Size(222, 20);
            this.txtNewPasswordConfirm.TabIndex = 6;
            this.txtNewPasswordConfirm.ToolTip = "Das Passwort muss hier eingegeben werden.";
            this.txtNewPasswordConfirm.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.txtNewPasswordConfirm.ToolTipTitle = "Passwort";
            this.txtNewPasswordConfirm.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNewPasswordConfirm_KeyDown);
            // 
            // lblNewPasswordCaption
            // 
            this.lblNewPasswordCaption.Location = new System.Drawing.Point(66, 70);
            this.lblNewPasswordCaption.Name = "lblNewPasswordCaption";
            this.lblNewPasswordCaption.Size = new System.Drawing.Size(187, 13);
            this.lblNewPasswordCaption.TabIndex = 5;
            this.lblNewPasswordCaption.Text = "Bitte geben Sie das neue Passwort ein:";
            // 
            // txtNewPassword
            // 
            this.txtNewPassword.Location = new System.Drawing.Point(64, 87);
            this.txtNewPassword.Name = "txtNewPassword";
            this.txtNewPassword.Properties.MaxLength = 256;
            this.txtNewPassword.Properties.PasswordChar = '*';
            this.txtNewPassword.Size = new System.Drawing.Size(222, 20);
            this.txtNewPassword.TabIndex = 4;
            this.txtNewPassword.ToolTip = "Das Passwort muss hier eingegeben werden.";
            this.txtNewPassword.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.txtNewPassword.ToolTipTitle = "Passwort";
            this.txtNewPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNewPassword_KeyDown);
            // 
            // lblCaptionImage
            // 
            this.lblCaptionImage.BackColor = System.Drawing.Color.Transparent;
            this.lblCaptionImage.Image = ((System.Drawing.Image)(resources.GetObject("lblCaptionImage.Image")));
            this.lblCaptionImage.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblCaptionImage.Location = new System.Drawing.Point(1, 15);
            this.lblCaptionImage.Name = "lblCaptionImage";
            this.lblCaptionImage.Size = new System.Drawing.Size(63, 68);
            this.lblCaptionImage.TabIndex = 3;
            this.lblCaptionImage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPassWordCaption
            // 
            this.lblPassWordCaption.Location = new System.Drawing.Point(68, 27);
            this.lblPassWordCaption.Name = "lblPassWordCaption";
            this.lblPassWordCaption.Size = new System.Drawing.Size(200, 13);
            this.lblPassWordCaption.TabIndex = 0;
            this.lblPassWordCaption.Text = "Bitte geben Sie das aktuelle Passwort ein:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(66, 44);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.MaxLength = 256;
            this.txtPassword.Properties.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(222, 20);
            this.txtPassword.TabIndex = 0;
            this.txtPassword.ToolTip = "Das Passwort muss hier eingegeben werden.";
            this.txtPassword.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.txtPassword.ToolTipTitle = "Passwort";
            // 
            // pnlBtnCancel
            // 
            this.pnlBtnCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlBtnCancel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBtnCancel.Controls.Add(this.btnCancel);
            this.pnlBtnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBtnCancel.Location = new System.Drawing.Point(250, 2);
            this.pnlBtnCancel.Name = "pnlBtnCancel";
            this.pnlBtnCancel.Size = new System.Drawing.Size(89, 38);
            this.pnlBtnCancel.TabIndex = 4;
            // 
            // lblCaptionText
            // 
            this.lblCaptionText.BackColor = System.Drawing.Color.White;
            this.lblCaptionText.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCaptionText.Location = new System.Drawing.Point(0, 0);
            this.lblCaptionText.Name = "lblCaptionText";
            this.lblCaptionText.Size = new System.Drawing.Size(341, 68);
            this.lblCaptionText.TabIndex = 4;
            this.lblCaptionText.Text = "In diesem Formular müssen Sie das aktuelle Passwort und das neue Passwort angeben" +
    " und die Eingaben mit OK bestätigen, damit diese wirksam werden.";
            // 
            // pnlButtons
            // 
            this.pnlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlButtons.Controls.Add(this.pnlBtnOk);
            this.pnlButtons.Controls.Add(this.pnlBtnCancel);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 252);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(341, 42);
            this.pnlButtons.TabIndex = 5;
            // 
            // AdminPasswordConfigurationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(341, 294);
            this.Controls.Add(this.pnlSettings);
            this.Controls.Add(this.lblCaptionText);
            this.Controls.Add(this.pnlButtons);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdminPasswordConfigurationForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Updateclient Loginpasswort ändern";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pnlBtnOk)).EndInit();
            this.pnlBtnOk.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlSettings)).EndInit();
            this.pnlSettings.ResumeLayout(false);
            this.pnlSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewPasswordConfirm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBtnCancel)).EndInit();
            this.pnlBtnCancel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion Windows Form Designer generated code
    }
}
