namespace Rallerel.Gui.UpdateClientKonfiguration
{
    partial class UserAccountConfigurationForm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserAccountConfigurationForm));
            this.lblCaptionText = new System.Windows.Forms.Label();
            this.pnlButtons = new DevExpress.XtraEditors.PanelControl();
            this.pnlBtnRemove = new DevExpress.XtraEditors.PanelControl();
            this.btnRemove = new DevExpress.XtraEditors.SimpleButton();
            this.pnlBtnOk = new DevExpress.XtraEditors.PanelControl();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.pnlBtnCancel = new DevExpress.XtraEditors.PanelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.pnlBtnAccept = new DevExpress.XtraEditors.PanelControl();
            this.btnAccept = new DevExpress.XtraEditors.SimpleButton();
            this.pnlCaption = new DevExpress.XtraEditors.PanelControl();
            this.lblCaptionImage = new System.Windows.Forms.Label();
            this.pnlSettings = new DevExpress.XtraEditors.PanelControl();
            this.txtUserName = new DevExpress.XtraEditors.TextEdit();
            this.lblPassWordCaption = new DevExpress.XtraEditors.LabelControl();
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            this.lblDomainName = new DevExpress.XtraEditors.LabelControl();
            this.lblDomainCaption = new DevExpress.XtraEditors.LabelControl();
            this.lblSelectUserName = new DevExpress.XtraEditors.LabelControl();
            this.pnlPlaceholder3 = new DevExpress.XtraEditors.PanelControl();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBtnRemove)).BeginInit();
            this.pnlBtnRemove.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBtnOk)).BeginInit();
            this.pnlBtnOk.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBtnCancel)).BeginInit();
            this.pnlBtnCancel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBtnAccept)).BeginInit();
            this.pnlBtnAccept.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCaption)).BeginInit();
            this.pnlCaption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSettings)).BeginInit();
            this.pnlSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPlaceholder3)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCaptionText
            // 
            this.lblCaptionText.BackColor = System.Drawing.Color.White;
            this.lblCaptionText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCaptionText.Location = new System.Drawing.Point(65, 2);
            this.lblCaptionText.Name = "lblCaptionText";
            this.lblCaptionText.Size = new System.Drawing.Size(307, 68);
            this.lblCaptionText.TabIndex = 3;
            this.lblCaptionText.Text = "In diesem Formular muss ein Benutzerkonto angegeben werden. Die Angabe eines solchen Benutzerkontos ist notwendig, um Netzwerkinstallationen (zum Bsp. bei Mehrplatzanlagen) aktualisieren zu können.";
            // 
            // pnlButtons
            // 
            this.pnlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlButtons.Controls.Add(this.pnlBtnRemove);
            this.pnlButtons.Controls.Add(this.pnlBtnOk);
            this.pnlButtons.Controls.Add(this.pnlBtnCancel);
            this.pnlButtons.Controls.Add(this.pnlBtnAccept);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 245);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(374, 42);
            this.pnlButtons.TabIndex = 4;
            // 
            // pnlBtnRemove
            // 
            this.pnlBtnRemove.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlBtnRemove.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBtnRemove.Controls.Add(this.btnRemove);
            this.pnlBtnRemove.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBtnRemove.Location = new System.Drawing.Point(12, 2);
            this.pnlBtnRemove.Name = "pnlBtnRemove";
            this.pnlBtnRemove.Size = new System.Drawing.Size(86, 38);
            this.pnlBtnRemove.TabIndex = 6;
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(7, 5);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(79, 25);
            this.btnRemove.TabIndex = 1;
            this.btnRemove.Text = "Löschen";
            this.btnRemove.ToolTip = "Die aktuellen Einstellungen werden gelöscht.";
            this.btnRemove.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.btnRemove.ToolTipTitle = "Löschen des Benutzerkontos";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // pnlBtnOk
            // 
            this.pnlBtnOk.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlBtnOk.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBtnOk.Controls.Add(this.btnOk);
            this.pnlBtnOk.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBtnOk.Location = new System.Drawing.Point(98, 2);
            this.pnlBtnOk.Name = "pnlBtnOk";
            this.pnlBtnOk.Size = new System.Drawing.Size(93, 38);
            this.pnlBtnOk.TabIndex = 5;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(9, 5);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(79, 25);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.ToolTip = "Die aktuellen Einstellungen werden übernommen, das Formular wird geschlossen.";
            this.btnOk.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.btnOk.ToolTipTitle = "Okay";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // pnlBtnCancel
            // 
            this.pnlBtnCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlBtnCancel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBtnCancel.Controls.Add(this.btnCancel);
            this.pnlBtnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBtnCancel.Location = new System.Drawing.Point(191, 2);
            this.pnlBtnCancel.Name = "pnlBtnCancel";
            this.pnlBtnCancel.Size = new System.Drawing.Size(89, 38);
            this.pnlBtnCancel.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(5, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(79, 25);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Abbrechen";
            this.btnCancel.ToolTip = "Die vorgenommenen Änderungen seit dem letzten Speichern werden verworfen und das Formular wird geschlossen.";
            this.btnCancel.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.btnCancel.ToolTipTitle = "Abbrechen";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlBtnAccept
            // 
            this.pnlBtnAccept.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlBtnAccept.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBtnAccept.Controls.Add(this.btnAccept);
            this.pnlBtnAccept.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBtnAccept.Location = new System.Drawing.Point(280, 2);
            this.pnlBtnAccept.Name = "pnlBtnAccept";
            this.pnlBtnAccept.Size = new System.Drawing.Size(92, 38);
            this.pnlBtnAccept.TabIndex = 3;
            // 
            // btnAccept
            // 
            this.btnAccept.Location = new System.Drawing.Point(5, 5);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(79, 25);
            this.btnAccept.TabIndex = 0;
            this.btnAccept.Text = "Übernehmen";
            this.btnAccept.ToolTip = "Die aktuellen Einstellungen werden übernommen, das Formular bleibt geöffnet.";
            this.btnAccept.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.btnAccept.ToolTipTitle = "Übernehmen";
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // pnlCaption
            // 
            this.pnlCaption.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlCaption.Controls.Add(this.lblCaptionText);
            this.pnlCaption.Controls.Add(this.lblCaptionImage);
            this.pnlCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCaption.Location = new System.Drawing.Point(0, 0);
            this.pnlCaption.Name = "pnlCaption";
            this.pnlCaption.Size = new System.Drawing.Size(374, 72);
            this.pnlCaption.TabIndex = 5;
            // 
            // lblCaptionImage
            // 
            this.lblCaptionImage.BackColor = System.Drawing.Color.White;
            this.lblCaptionImage.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblCaptionImage.Image = ((System.Drawing.Image)(resources.GetObject("lblCaptionImage.Image")));
            this.lblCaptionImage.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblCaptionImage.Location = new System.Drawing.Point(2, 2);
            this.lblCaptionImage.Name = "lblCaptionImage";
            this.lblCaptionImage.Size = new System.Drawing.Size(63, 68);
            this.lblCaptionImage.TabIndex = 2;
            this.lblCaptionImage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlSettings
            // 
            this.pnlSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlSettings.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlSettings.Controls.Add(this.txtUserName);
            this.pnlSettings.Controls.Add(this.lblPassWordCaption);
            this.pnlSettings.Controls.Add(this.txtPassword);
            this.pnlSettings.Controls.Add(this.lblDomainName);
            this.pnlSettings.Controls.Add(this.lblDomainCaption);
            this.pnlSettings.Controls.Add(this.lblSelectUserName);
            this.pnlSettings.Controls.Add(this.pnlPlaceholder3);
            this.pnlSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSettings.Location = new System.Drawing.Point(0, 72);
            this.pnlSettings.Name = "pnlSettings";
            this.pnlSettings.Size = new System.Drawing.Size(374, 173);
            this.pnlSettings.TabIndex = 6;
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(68, 50);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(284, 20);
            this.txtUserName.TabIndex = 0;
            // 
            // lblPassWordCaption
            // 
            this.lblPassWordCaption.Location = new System.Drawing.Point(68, 94);
            this.lblPassWordCaption.Name = "lblPassWordCaption";
            this.lblPassWordCaption.Size = new System.Drawing.Size(230, 13);
            this.lblPassWordCaption.TabIndex = 21;
            this.lblPassWordCaption.Text = "Bitte geben Sie das Benutzerkontopasswort ein:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(68, 113);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.MaxLength = 256;
            this.txtPassword.Properties.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(283, 20);
            this.txtPassword.TabIndex = 1;
            this.txtPassword.ToolTip = "Das Passwort des oben ausgewählten Benutzerkontos muss eingegeben werden, es wird verschlüsselt abgespeichert.";
            this.txtPassword.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.txtPassword.ToolTipTitle = "Passwort des Benutzerkontos";
            this.txtPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPassword_KeyDown);
            // 
            // lblDomainName
            // 
            this.lblDomainName.Location = new System.Drawing.Point(118, 76);
            this.lblDomainName.Name = "lblDomainName";
            this.lblDomainName.Size = new System.Drawing.Size(0, 13);
            this.lblDomainName.TabIndex = 19;
            this.lblDomainName.Visible = false;
            // 
            // lblDomainCaption
            // 
            this.lblDomainCaption.Location = new System.Drawing.Point(69, 76);
            this.lblDomainCaption.Name = "lblDomainCaption";
            this.lblDomainCaption.Size = new System.Drawing.Size(43, 13);
            this.lblDomainCaption.TabIndex = 18;
            this.lblDomainCaption.Text = "Domäne:";
            this.lblDomainCaption.Visible = false;
            // 
            // lblSelectUserName
            // 
            this.lblSelectUserName.Location = new System.Drawing.Point(69, 31);
            this.lblSelectUserName.Name = "lblSelectUserName";
            this.lblSelectUserName.Size = new System.Drawing.Size(286, 13);
            this.lblSelectUserName.TabIndex = 16;
            this.lblSelectUserName.Text = "Bitte wählen Sie ein Benutzerkonto mit Netzwerkzugriff aus:";
            // 
            // pnlPlaceholder3
            // 
            this.pnlPlaceholder3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlPlaceholder3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlPlaceholder3.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlPlaceholder3.Location = new System.Drawing.Point(0, 0);
            this.pnlPlaceholder3.Name = "pnlPlaceholder3";
            this.pnlPlaceholder3.Size = new System.Drawing.Size(63, 173);
            this.pnlPlaceholder3.TabIndex = 15;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "user1.png");
            this.imageList.Images.SetKeyName(1, "user2.png");
            // 
            // UserAccountConfigurationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(374, 287);
            this.Controls.Add(this.pnlSettings);
            this.Controls.Add(this.pnlCaption);
            this.Controls.Add(this.pnlButtons);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserAccountConfigurationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Benutzerkonto konfigurieren";
            this.TopMost = true;
            this.VisibleChanged += new System.EventHandler(this.UserAccountConfigurationForm_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlBtnRemove)).EndInit();
            this.pnlBtnRemove.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlBtnOk)).EndInit();
            this.pnlBtnOk.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlBtnCancel)).EndInit();
            this.pnlBtnCancel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlBtnAccept)).EndInit();
            this.pnlBtnAccept.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlCaption)).EndInit();
            this.pnlCaption.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlSettings)).EndInit();
            this.pnlSettings.ResumeLayout(false);
            this.pnlSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPlaceholder3)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblCaptionText;
        private System.Windows.Forms.Label lblCaptionImage;
        private DevExpress.XtraEditors.PanelControl pnlButtons;
        private DevExpress.XtraEditors.PanelControl pnlBtnOk;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.PanelControl pnlBtnCancel;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.PanelControl pnlBtnAccept;
        private DevExpress.XtraEditors.SimpleButton btnAccept;
        private DevExpress.XtraEditors.PanelControl pnlCaption;
        private DevExpress.XtraEditors.PanelControl pnlSettings;
        private DevExpress.XtraEditors.PanelControl pnlPlaceholder3;
        private DevExpress.XtraEditors.LabelControl lblSelectUserName;
        private DevExpress.XtraEditors.LabelControl lblPassWordCaption;
        private DevExpress.XtraEditors.TextEdit txtPassword;
        private DevExpress.XtraEditors.LabelControl lblDomainName;
        private DevExpress.XtraEditors.LabelControl lblDomainCaption;
        private System.Windows.Forms.ImageList imageList;
        private DevExpress.XtraEditors.PanelControl pnlBtnRemove;
        private DevExpress.XtraEditors.SimpleButton btnRemove;
        private DevExpress.XtraEditors.TextEdit txtUserName;
    }
}
