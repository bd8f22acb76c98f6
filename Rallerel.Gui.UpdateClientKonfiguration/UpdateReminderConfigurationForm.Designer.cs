namespace Rallerel.Gui.UpdateClientKonfiguration
{
    partial class UpdateReminderConfigurationForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateReminderConfigurationForm));
            this.pnlSettings = new DevExpress.XtraEditors.PanelControl();
            this.numericTimeSpan = new System.Windows.Forms.NumericUpDown();
            this.lblCaption = new System.Windows.Forms.Label();
            this.lblCaptionImage = new System.Windows.Forms.Label();
            this.lblCaptionText = new System.Windows.Forms.Label();
            this.pnlBtnOk = new DevExpress.XtraEditors.PanelControl();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.pnlButtons = new DevExpress.XtraEditors.PanelControl();
            this.pnlBtnCancel = new DevExpress.XtraEditors.PanelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSettings)).BeginInit();
            this.pnlSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericTimeSpan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBtnOk)).BeginInit();
            this.pnlBtnOk.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBtnCancel)).BeginInit();
            this.pnlBtnCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSettings
            // 
            this.pnlSettings.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.pnlSettings.Controls.Add(this.numericTimeSpan);
            this.pnlSettings.Controls.Add(this.lblCaption);
            this.pnlSettings.Controls.Add(this.lblCaptionImage);
            this.pnlSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSettings.Location = new System.Drawing.Point(0, 68);
            this.pnlSettings.Name = "pnlSettings";
            this.pnlSettings.Size = new System.Drawing.Size(308, 127);
            this.pnlSettings.TabIndex = 6;
            // 
            // numericTimeSpan
            // 
            this.numericTimeSpan.Location = new System.Drawing.Point(67, 66);
            this.numericTimeSpan.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.numericTimeSpan.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericTimeSpan.Name = "numericTimeSpan";
            this.numericTimeSpan.Size = new System.Drawing.Size(106, 20);
            this.numericTimeSpan.TabIndex = 6;
            this.numericTimeSpan.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericTimeSpan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericTimeSpan_KeyDown);
            // 
            // lblCaption
            // 
            this.lblCaption.Location = new System.Drawing.Point(64, 34);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(226, 29);
            this.lblCaption.TabIndex = 5;
            this.lblCaption.Text = "Bitte geben Sie das Zeitintervall in Minuten an: (zwischen 1 und 1440)";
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
            // lblCaptionText
            // 
            this.lblCaptionText.BackColor = System.Drawing.Color.White;
            this.lblCaptionText.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCaptionText.Location = new System.Drawing.Point(0, 0);
            this.lblCaptionText.Name = "lblCaptionText";
            this.lblCaptionText.Size = new System.Drawing.Size(308, 68);
            this.lblCaptionText.TabIndex = 7;
            this.lblCaptionText.Text = "In diesem Formular können Sie das Zeitintervall einstellen, in welchem Sie an Installationen erinnert werden sollen.";
            // 
            // pnlBtnOk
            // 
            this.pnlBtnOk.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBtnOk.Controls.Add(this.btnOk);
            this.pnlBtnOk.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBtnOk.Location = new System.Drawing.Point(124, 2);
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
            this.btnOk.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.btnOk.ToolTipTitle = "Okay";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.pnlBtnOk);
            this.pnlButtons.Controls.Add(this.pnlBtnCancel);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 195);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(308, 42);
            this.pnlButtons.TabIndex = 8;
            // 
            // pnlBtnCancel
            // 
            this.pnlBtnCancel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBtnCancel.Controls.Add(this.btnCancel);
            this.pnlBtnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBtnCancel.Location = new System.Drawing.Point(217, 2);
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
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Abbrechen";
            this.btnCancel.ToolTip = "Der Vorgang wird abgebrochen.";
            this.btnCancel.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.btnCancel.ToolTipTitle = "Abbrechen";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // UpdateReminderConfigurationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(308, 237);
            this.Controls.Add(this.pnlSettings);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.lblCaptionText);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateReminderConfigurationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Erinnerungszeitspanne ändern";
            this.Load += new System.EventHandler(this.UpdateReminderConfigurationForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pnlSettings)).EndInit();
            this.pnlSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericTimeSpan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBtnOk)).EndInit();
            this.pnlBtnOk.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlBtnCancel)).EndInit();
            this.pnlBtnCancel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl pnlSettings;
        private System.Windows.Forms.Label lblCaptionImage;
        private System.Windows.Forms.Label lblCaptionText;
        private DevExpress.XtraEditors.PanelControl pnlBtnOk;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.PanelControl pnlButtons;
        private DevExpress.XtraEditors.PanelControl pnlBtnCancel;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.NumericUpDown numericTimeSpan;
    }
}
