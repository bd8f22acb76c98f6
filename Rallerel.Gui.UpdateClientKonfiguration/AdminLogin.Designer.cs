namespace Rallerel.Gui.UpdateClientKonfiguration
{
    partial class AdminLogin
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }                    
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdminLogin));
            this.pnlSettings = new DevExpress.XtraEditors.PanelControl();
            this.lblCaptionImage = new System.Windows.Forms.Label();
            this.lblPassWordCaption = new DevExpress.XtraEditors.LabelControl();
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            this.pnlButtons = new DevExpress.XtraEditors.PanelControl();
            this.pnlBtnOk = new DevExpress.XtraEditors.PanelControl();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.pnlBtnCancel = new DevExpress.XtraEditors.PanelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.lblCaptionText = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSettings)).BeginInit();
            this.pnlSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBtnOk)).BeginInit();
            this.pnlBtnOk.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBtnCancel)).BeginInit();
            this.pnlBtnCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSettings
            // 
            this.pnlSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlSettings.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.pnlSettings.Controls.Add(this.lblCaptionImage);
            this.pnlSettings.Controls.Add(this.lblPassWordCaption);
            this.pnlSettings.Controls.Add(this.txtPassword);
            this.pnlSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSettings.Location = new System.Drawing.Point(0, 68);
            this.pnlSettings.Name = "pnlSettings";
            this.pnlSettings.Size = new System.Drawing.Size(336, 104);
            this.pnlSettings.TabIndex = 1;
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
            this.lblPassWordCaption.Location = new System.Drawing.Point(68, 23);
            this.lblPassWordCaption.Name = "lblPassWordCaption";
            this.lblPassWordCaption.Size = new System.Drawing.Size(160, 13);
            this.lblPassWordCaption.TabIndex = 1;
            this.lblPassWordCaption.Text = "Bitte geben Sie das Passwort ein:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(66, 40);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.MaxLength = 256;
            this.txtPassword.Properties.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(222, 20);
            this.txtPassword.TabIndex = 0;
            this.txtPassword.ToolTip = "Das Passwort muss hier eingegeben werden.";
            this.txtPassword.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.txtPassword.ToolTipTitle = "Passwort";
            this.txtPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPassword_KeyDown);
            // 
            // pnlButtons
            // 
            this.pnlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlButtons.Controls.Add(this.pnlBtnOk);
            this.pnlButtons.Controls.Add(this.pnlBtnCancel);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 172);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(336, 42);
            this.pnlButtons.TabIndex = 2;
            // 
            // pnlBtnOk
            // 
            this.pnlBtnOk.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlBtnOk.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBtnOk.Controls.Add(this.btnOk);
            this.pnlBtnOk.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBtnOk.Location = new System.Drawing.Point(152, 2);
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
            this.btnOk.ToolTip = "Das eingegebene Passwort wird übernommen.";
            this.btnOk.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.btnOk.ToolTipTitle = "Okay";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // pnlBtnCancel
            // 
            this.pnlBtnCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlBtnCancel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBtnCancel.Controls.Add(this.btnCancel);
            this.pnlBtnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBtnCancel.Location = new System.Drawing.Point(245, 2);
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
            this.btnCancel.ToolTip = "Der Vorgang wird abgebrochen.";
            this.btnCancel.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.btnCancel.ToolTipTitle = "Abbrechen";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblCaptionText
            // 
            this.lblCaptionText.BackColor = System.Drawing.Color.White;
            this.lblCaptionText.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCaptionText.Location = new System.Drawing.Point(0, 0);
            this.lblCaptionText.Name = "lblCaptionText";
            this.lblCaptionText.Size = new System.Drawing.Size(336, 68);
            this.lblCaptionText.TabIndex = 1;
            this.lblCaptionText.Text = "In diesem Formular muss ein Passwort eingegben werden, um das Konfigurationsprogram" +
                "m des Updateclient zu starten.";
            // 
            // AdminLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(336, 214);
            this.Controls.Add(this.pnlSettings);
            this.Controls.Add(this.lblCaptionText);
            this.Controls.Add(this.pnlButtons);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdminLogin";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Updateclient Konfiguration Login";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.AdminLogin_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pnlSettings)).EndInit();
            this.pnlSettings.ResumeLayout(false);
            this.pnlSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlBtnOk)).EndInit();
            this.pnlBtnOk.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlBtnCancel)).EndInit();
            this.pnlBtnCancel.ResumeLayout(false);
            this.ResumeLayout(false);
            
        }
        #endregion
    }
}
