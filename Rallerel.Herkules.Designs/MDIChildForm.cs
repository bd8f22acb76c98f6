using System;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraBars;

namespace Rallerel.Herkules.Designs
{
	/// <summary>
	/// Summary description for MDIChildForm.
	/// </summary>
	public class MDIChildForm : DevExpress.XtraEditors.XtraForm
	{
        private Guid gFormId;

        /// <summary>
        /// Set by the form manager when it has already asked the screens before closing the window.
        /// </summary>
        internal bool ClosingAsked;


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        public MDIChildForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Any module added later, such as by the designer or host, still gets its title and
            // icon tracked.
            this.ControlAdded += new ControlEventHandler(MDIChildForm_ControlAdded);
        }

        public MDIChildForm(Guid formId, ModuleBaseForm ChildControl)
        {
            InitializeComponent();
            // The handler is attached before the module is added, so ControlAdded copies its
            // caption and icon and subscribes to caption changes.
            this.ControlAdded += new ControlEventHandler(MDIChildForm_ControlAdded);
            base.Controls.Add(ChildControl);
            ChildControl.Dock = DockStyle.Fill;
            this.FormID = formId;
            // Repeats what the ControlAdded handler already set for a direct ModuleBaseForm
            // subclass; for other types these lines are the only place title and icon are taken.
            base.Icon = ChildControl.Icon;
            this.Text = ChildControl.Caption;
        }

        public Guid FormID
        {
            get {return gFormId; }
            set { gFormId = value; }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
					components.Dispose();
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
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = "MDIChildForm";
            this.Closing += new System.ComponentModel.CancelEventHandler(MDIChildForm_Closing);
        }
		#endregion

        private void MDIChildForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (ClosingAsked)
                return;
            foreach (Object ctrl in base.Controls)
            {
                // Every module screen is asked, also one deriving through an intermediate class.
                if (ctrl is ModuleBaseForm)
                {
                    if (!((ModuleBaseForm)ctrl).RaiseOnFormClosing())
                    {
                        // One refusal cancels the whole close, and the remaining modules are not
                        // asked.
                        e.Cancel = true;
                        break;
                    }
                }
            }
        }

        private void MDIChildForm_ControlAdded(object sender, ControlEventArgs e)
        {
            if (e.Control is ModuleBaseForm)
            {
                this.Text = ((ModuleBaseForm)e.Control).Caption;
                base.Icon = ((ModuleBaseForm)e.Control).Icon;
                ((ModuleBaseForm)e.Control).OnCaptionChanged += new EventHandler(MDIChildForm_OnCaptionChanged);
            }
        }

        private void MDIChildForm_OnCaptionChanged(object sender, EventArgs e)
        {
            // Assumes the sender is a ModuleBaseForm; this handler is only subscribed on such
            // controls.
            this.Text = ((ModuleBaseForm)sender).Caption;
        }
	}
}
