/*
 * Base user control for the module screens handled by the form manager, built on a DevExpress
 * XtraUserControl with its own BarManager and ErrorProvider. Subclasses announce what they can do
 * by overriding the Supports properties and setting the protected Can navigation flags, and they
 * carry out the matching Do methods. The manager reads these to enable toolbar actions and sends
 * clicks to HandleEvent. Context menus are described by assigning ContextMenus, turned into popup
 * menus by GeneratePopUpMenus and then attached to controls with SetPopUpContextMenu. The static
 * GuiManager must be set before menus are generated or a screen is disposed.
 */
#region Using Directives
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Rallerel.Herkules.SharedInterfaces.GUI;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using System.Collections.Generic;

#endregion

namespace Rallerel.Herkules.Designs
{
	/// <summary>
	/// Zusammenfassung für ModuleBaseForm.
	/// </summary>
	[Serializable]
	public class ModuleBaseForm : DevExpress.XtraEditors.XtraUserControl ,IModuleBaseForm, IDisposable
	{
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private System.Windows.Forms.ErrorProvider formErrorProvider;
   
		/// <summary>
		/// Null until GeneratePopUpMenus runs; each run replaces it with a new list.
		/// </summary>
		protected System.Collections.Generic.List<PopupMenu> _generatedPopupMenus;

		private ArrayList _contextMenus;

		/// <summary>
		/// Shared by every screen and set through GuiManager.
		/// </summary>
		private static IGuiManager _guiManager;

		#region IModuleBaseForm Implementation for DevExpress
		#region ContextMenus
		/// <summary>
		/// For each described menu, creates a PopupMenu on this control's BarManager and gives it
		/// the menu's name. Each entry's ToolId is looked up in the toolbar manager's CreatedTools,
		/// and entries whose lookup gives null are skipped. Otherwise the tool's Tool object is
		/// cast to BarItem and linked into the menu.
		/// </summary>
		public void GeneratePopUpMenus()
		{
			_generatedPopupMenus = new System.Collections.Generic.List<PopupMenu>();
			//Generate Context Menus
			foreach (Rallerel.Herkules.SharedInterfaces.GUI.ContextMenu cm in ContextMenus)
			{
				//Create a BarManager Context Menu
				PopupMenu generatedPopupMenu = new PopupMenu(this.barManager1);
				generatedPopupMenu.Name = cm.Name;

				//Retrieve Tools from ToolbarManagers
				foreach (ContextMenuEntry entry in cm.MenuEntrys)
				{
					IToolBase tool = (IToolBase)_guiManager.ToolBarManager.CreatedTools[entry.ToolId];
					if (tool != null)
					{
						generatedPopupMenu.ItemLinks.Add((BarItem)tool.Tool);

					}

				}
				//Add current generated Menu to the List
				_generatedPopupMenus.Add(generatedPopupMenu);
			}
		}

		/// <summary>
		/// Does nothing before GeneratePopUpMenus. Otherwise every generated menu whose name equals
		/// menuName is attached to control in list order; an unknown name attaches nothing.
		/// </summary>
		public void SetPopUpContextMenu(Control control, string menuName)
		{
			if (_generatedPopupMenus == null)
				return;
			foreach (PopupMenu generatedPopupMenu in _generatedPopupMenus)
			{
				if (generatedPopupMenu.Name == menuName)
				{
					barManager1.SetPopupContextMenu(control, generatedPopupMenu);
				}
			}
		}
		public Rallerel.Herkules.SharedInterfaces.GUI.ContextMenu[] ContextMenus
		{
			// The getter returns a new array each time, so changing that array does not affect the
			// stored menus. The setter replaces the whole list, but popup menus already generated
			// stay until GeneratePopUpMenus runs again.
			get { return (Rallerel.Herkules.SharedInterfaces.GUI.ContextMenu[])_contextMenus.ToArray(typeof(Rallerel.Herkules.SharedInterfaces.GUI.ContextMenu)); }
			set
			{
				_contextMenus.Clear();
				_contextMenus.AddRange(value);
			}
		}
		#endregion
		
		public static IGuiManager GuiManager
		{
			get
			{
				return _guiManager;
			}
			set
			{
				_guiManager = value;
			}
		}
		#endregion
		#region IModuleBaseForm Implementation for XtraForms

		public System.Windows.Forms.ErrorProvider FormErrorProvider
		{
			get
			{
				return formErrorProvider;
			}
		}

		#endregion IModuleBaseForm Implementation for XtraForms

		#region Class Implementation

		/// <summary>
		/// _contextMenus exists from construction on, so ContextMenus can be read or set before any
		/// menu is generated.
		/// </summary>
		public ModuleBaseForm()
		{
			_contextMenus = new ArrayList();
			// Benötigt für Windows.Forms Klassenanmeldung
			InitializeComponent();

		}

		#region Caption


		private string sCaption;
	
		public string Caption
		{
			get
			{
				return sCaption;
			}
			// OnCaptionChanged is raised on every assignment, even when the value is unchanged.
			set
			{
				sCaption = value;
				if (OnCaptionChanged != null)
				{
					OnCaptionChanged(this, new EventArgs());
				}
			}
		}
		#endregion
		#region OnFormClosing
		public event System.ComponentModel.CancelEventHandler OnFormClosing;
		/// <summary>
		/// All OnFormClosing handlers share one CancelEventArgs. The method returns true and raises
		/// OnClose when none sets Cancel; for example, one handler setting Cancel = true makes it
		/// return false and leaves OnClose unraised.
		/// </summary>
		public bool RaiseOnFormClosing()
		{
			System.ComponentModel.CancelEventArgs ce = new System.ComponentModel.CancelEventArgs();
			if (OnFormClosing != null)
			{
				OnFormClosing(this, ce);
			}
			if (!ce.Cancel)
				RaiseOnClose();
			return !ce.Cancel;
		}
		#endregion
		#region Ressources
		/// <summary>
		/// Set only by subclasses; readers get it through ResultObject.
		/// </summary>
		protected object _resultObject;
		public object ResultObject
		{
			get
			{
				return _resultObject;
			}
			protected set
			{
				_resultObject = value;
			}
		}
		#endregion
        #region OnCapionChanged
        /// <summary>
        /// OnCaptionChanged
        /// </summary>
        public event System.EventHandler OnCaptionChanged;
        #endregion
        /// <summary>
        /// Rebinds every Binding on ctrl and its descendants whose DataSource is the same object as
        /// oldSource, keeping property, member, formatting, update mode and null value. It walks
        /// from the last index down because removing a binding shifts the later ones; with three
        /// bindings it visits 2, 1, 0. The re-added binding is appended at an index already
        /// visited, so it is not examined again.
        /// </summary>
        protected void UpdateDataBindings(Control ctrl, object oldSource, object newSource)
        {
            for (int i = ctrl.DataBindings.Count - 1; i >= 0; i--)
            {
                Binding binding = ctrl.DataBindings[i];
                if (binding.DataSource == oldSource)
                {
                    ctrl.DataBindings.Remove(binding);
                    ctrl.DataBindings.Add(binding.PropertyName, newSource, binding.BindingMemberInfo.BindingMember, binding.FormattingEnabled, binding.DataSourceUpdateMode, binding.NullValue, binding.FormatString, binding.FormatInfo);
                }
            }

            foreach (Control childControl in ctrl.Controls)
            {
                UpdateDataBindings(childControl, oldSource, newSource);
            }
        }

		#region Dispose
		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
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
			// Toolbar states are refreshed after the control is disposed, which needs the static
			// GuiManager to be set.
			base.Dispose(disposing);
			//Update the States of the ToolbarManager
			_guiManager.ToolBarManager.UpdateButtonStates();
		}
		#endregion
		#region Designer generated code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModuleBaseForm));
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.formErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.formErrorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// barManager1
			// 
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.MaxItemId = 0;
			// 
			// formErrorProvider
			// 
			this.formErrorProvider.ContainerControl = this;
			this.formErrorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("formErrorProvider.Icon")));
			// 
			// ModuleBaseForm
			// 
			this.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.Appearance.Options.UseBackColor = true;
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "ModuleBaseForm";
			this.Size = new System.Drawing.Size(191, 173);
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.formErrorProvider)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#region HandleEvent(ToolEvent te)
		/// <summary>
		/// By default the tool event is reported as not handled; screens override this to react to
		/// toolbar clicks.
		/// </summary>
		public virtual bool HandleEvent(ToolEvent te)
		{
			return false;
		}
		#endregion
		#region Navigation
		/// <summary>
		/// The form manager's GetCurrentNavigationActions offers no navigation unless a subclass
		/// returns true here.
		/// </summary>
		public virtual bool SupportsNavigate
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// The four Can flags start false and are set by subclasses through their protected
		/// setters. The manager calls a Do method only when its flag is true.
		/// </summary>
		private bool bNavigateFirst=false;
		public bool CanNavigateFirst
		{
			get
			{
				return bNavigateFirst;
			}
			protected set
			{
				bNavigateFirst = value;
			}
		}
		private bool bNavigatePrevius= false;
		public bool CanNavigatePrevius
		{
			get
			{
				return bNavigatePrevius;
			}
			protected set
			{
				bNavigatePrevius = value;
			}
		}
		private bool bNavigateNext=false;
		public bool CanNavigateNext
		{
			get
			{
                return bNavigateNext;
			}
			protected set
			{
                bNavigateNext = value;
			}
		}
		private bool bNavigateLast=false;
		public bool CanNavigateLast
		{
			get
			{
				return bNavigateLast;
			}
			protected set
			{
				bNavigateLast = value;
			}
		}
		public virtual void DoNavigateFirst()
		{
		}
		public virtual void DoNavigatePrevius()
		{
		}
		public virtual void DoNavigateNext()
		{
		}
		public virtual void DoNavigateLast()
		{

		}

		#endregion

		#region Save
		public virtual bool SupportsSave
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// The base implementation only raises OnDoSave, so a screen can handle saving by
		/// subscribing instead of overriding. The manager calls it only when SupportsSave is true.
		/// </summary>
		public virtual void DoSave()
		{

			if (OnDoSave != null)
			{
				OnDoSave(this, new EventArgs());
			}

		} 
		public event System.EventHandler OnDoSave;
		#endregion
		#region SaveAs
		public virtual bool SupportsSaveAs
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Raises OnDoSaveAs, like DoSave.
		/// </summary>
		public virtual void DoSaveAs()
		{
			if (OnDoSaveAs != null)
			{
				OnDoSaveAs(this, new EventArgs());
			}
		}
		public event System.EventHandler OnDoSaveAs;
		#endregion
		#region Printing
		public virtual bool SupportsPrinting
		{
			get
			{
				return false;
			}
		}
		public virtual void DoPrint()
		{
		}
		#endregion
		#region PrintPreview
		public virtual bool SupportsPrintPreview
		{
			get
			{
				return false;
			}
		}
		public virtual void DoPrintPreview()
		{

		}
		#endregion
		#region Undo
		public virtual bool SupportsUndo
		{
			get
			{
				return false;
			}
		}
		public virtual void DoUndo()
		{
		}
		#endregion
		#region Redo
		public virtual bool SupportsRedo
		{
			get
			{
				return false;
			}
		}
		public virtual void DoRedo()
		{
		}
		#endregion
		#region ToolBarButtonStates
		public virtual void UpdateToolBarButtonStates()
		{
		}
		#endregion
		#region Image
		private Image _image;
		public Image Image
		{
			get
			{
				return this._image;
			}
			set
			{
				this._image = value;
			}
		}
		#endregion
		#region Icon
		private Icon _icon;
		public Icon Icon
		{
			get
			{
				return this._icon;
			}
			set
			{
				this._icon = value;
			}
		}
		#endregion
		#region onClose
		/// <summary>
		/// Guards OnClose so it fires at most once per screen.
		/// </summary>
		private bool OnCloseRaised = false;
		/// <summary>
		/// The flag is set only when a handler was present, so a call with no subscribers does not
		/// use up the single notification.
		/// </summary>
		public void RaiseOnClose()
		{
			if (OnClose != null)
			{
				if (!OnCloseRaised)
				{
					OnClose(this, new EventArgs());
					OnCloseRaised = true;
				}
			}
		}
		public event System.EventHandler OnClose;
		#endregion
		#region FormID
		private Guid _formId;
		public Guid FormId
		{
			get
			{
				return _formId;
			}
			set
			{
				_formId = value;
			}
		}
		#endregion



		#region Form children
		#region A Form can have a parent Form
		/// <summary>
		/// Only stored; nothing in this class reads it.
		/// </summary>
		IModuleBaseForm _ParentForm;

		public IModuleBaseForm ParentForm
		{
			get
			{
				return _ParentForm;
			}
			set
			{
				_ParentForm = value;
			}


		}

		#endregion
		#endregion
		#endregion Class Implementation


        /// <summary>
        /// base.Dispose() ends in Dispose(bool) above with disposing true, so the toolbar refresh
        /// runs on this path as well.
        /// </summary>
        void IDisposable.Dispose()
        {
            base.Dispose();
        }

        /// <summary>
        /// These explicit IModuleBaseForm members pass straight through to the inherited control
        /// members, so callers holding only the interface can fill, size and tag the screen.
        /// </summary>
        Control.ControlCollection IModuleBaseForm.Controls
        {
            get { return base.Controls; }
        }


        int IModuleBaseForm.Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                base.Height = value;
            }
        }

        int IModuleBaseForm.Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;
            }
        }


        object IModuleBaseForm.Tag
        {
            get
            {
                return base.Tag;
            }
            set
            {
                base.Tag = value;
            }
        }

	}
}
