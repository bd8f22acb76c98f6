/*
 * A fixed-size, topmost wait dialog, centered on screen, with a white header label carrying an
 * image and a message above a running marquee bar. Callers of the interface change only its window
 * title and header message, through two properties.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;
using Rallerel.Gui.IUpdateClientKonfiguration;
using DevExpress.Utils;
using System.ComponentModel;

namespace Rallerel.Gui.UpdateClientKonfiguration.Controls
{
	public class DialogWorkingProgress : Form, IDialogWorkingProgress
	{
		#region Vom Designer erzeugter Code

		private IContainer components = null;
		private Label lblCaptionImage;
		private PanelControl panelControl1;
        private MarqueeProgressBarControl progressBar;


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is only disposed when the designer created it, so a form without designer
			// components skips straight to the base cleanup.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.  
		// Do not modify it using the code editor.


		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogWorkingProgress));
            this.lblCaptionImage = new System.Windows.Forms.Label();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.progressBar = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCaptionImage
            // 
            this.lblCaptionImage.BackColor = System.Drawing.Color.White;
            this.lblCaptionImage.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCaptionImage.Image = ((System.Drawing.Image)(resources.GetObject("lblCaptionImage.Image")));
            this.lblCaptionImage.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblCaptionImage.Location = new System.Drawing.Point(0, 0);
            this.lblCaptionImage.Name = "lblCaptionImage";
            this.lblCaptionImage.Size = new System.Drawing.Size(343, 68);
            this.lblCaptionImage.TabIndex = 7;
            this.lblCaptionImage.Text = "Der Vorgang wird bearbeitet, bitte haben Sie ein wenig Geduld...";
            this.lblCaptionImage.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.progressBar);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 68);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(343, 69);
            this.panelControl1.TabIndex = 8;
            this.panelControl1.Text = "pnlDialog";
            // 
            // progressBar
            // 
            this.progressBar.EditValue = 0;
            this.progressBar.Location = new System.Drawing.Point(35, 8);
            this.progressBar.Name = "progressBar";
            this.progressBar.Properties.ProgressAnimationMode = DevExpress.Utils.Drawing.ProgressAnimationMode.Default;
            this.progressBar.Properties.Stopped = false;
            this.progressBar.Size = new System.Drawing.Size(267, 35);
            this.progressBar.TabIndex = 0;
            this.progressBar.TabStop = false;
            // 
            // DialogWorkingProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(343, 137);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.lblCaptionImage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogWorkingProgress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Bitte warten...";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		public DialogWorkingProgress()
		{

			//Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();
		}

		#region Implementation of IDialogWorkingProgress

		/// <summary>
		/// Reads and writes the window title shown in the title bar.
		/// </summary>
		public string Caption
		{
			set { this.Text = value; }
			get { return this.Text; }
		}

		/// <summary>
		/// Replaces the header label's initial wait message; the marquee bar keeps running
		/// unchanged.
		/// </summary>
		public string ProgressText
		{
			set { this.lblCaptionImage.Text = value; }
			get { return this.lblCaptionImage.Text; }
		}
		#endregion
	}
}
