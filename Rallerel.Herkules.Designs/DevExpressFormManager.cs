/*
 * Keeps track of the open module screens, keyed by Guid, and shows them either as MDI child
 * windows under MdiParentForm or as the single control inside SdiParentControl, depending on
 * FormStyle. OpenForm registers a screen and makes it active. CloseForm asks the screen whether it
 * may close and then removes it; in MDI mode that removal happens through the child window's
 * Closing handler. The active screen receives tool clicks and the default and navigation actions,
 * and every change of it refreshes the toolbar buttons and raises OnActiveFormChanged. FormStyle
 * and the matching parent must be set before the first OpenForm.
 */
using System;
using System.Windows.Forms;
using Rallerel.Herkules.SharedInterfaces.GUI;
using Rallerel.Herkules.SharedInterfaces.Kernel;
using System.Collections;

namespace Rallerel.Herkules.Designs
{
	public class DevExpressFormManager : IFormManager
	{
		private IKernelMain _kernel;
		/// <summary>
		/// Holds the open screens by form id. A Hashtable indexer yields null for an unknown key,
		/// and OpenForm, CloseForm and UpdateFormId rely on that to test membership.
		/// </summary>
		private System.Collections.Hashtable formlist;
		public IMessageBox MessageBox
		{
			get
			{
				// A new, stateless adapter is built on every read.
				return new DevExpDesignMessageBox();
			}
		}
		public IKernelMain Kernel
		{
			get
			{
				return _kernel;
			}
			set
			{
				_kernel = value;
			}
		}
		/// <summary>
		/// kernel and its GUIManager must not be null. The GUIManager is also stored in the static
		/// ModuleBaseForm.GuiManager, so the last manager constructed sets it for every screen.
		/// </summary>
		public DevExpressFormManager(IKernelMain kernel)
		{
			formlist = new System.Collections.Hashtable();
			Kernel = kernel;
			ModuleBaseForm.GuiManager = Kernel.GUIManager;

		}
		private Control sdiParent = null;
		private Form mdiParent = null;
		private FormStyle fsFormStyle;
		public Control SdiParentControl
		{
			get
			{
				return this.sdiParent;
			}
			set
			{
				sdiParent = value;
			}
		}
		public Form MdiParentForm
		{
			get
			{
				return this.mdiParent;
			}
			set
			{
				mdiParent = value;
			}
		}


		public FormStyle FormStyle
		{
			get
			{
				return this.fsFormStyle;
			}
			set
			{
				fsFormStyle = value;
			}
		}
		#region ActiveForm
		private IModuleBaseForm mbfActiveForm;
		/// <summary>
		/// Returns false when no screen is active, otherwise whatever the screen's HandleEvent
		/// reports.
		/// </summary>
		public bool ToolClicked(ToolEvent te)
		{
			if (ActiveForm != null)
                return ActiveForm.HandleEvent(te);
			else
				return false;
		}
		/// <summary>
		/// Each action runs only when the active screen's matching Can flag is true.
		/// SupportsNavigate is not checked here, and None or a combined flag value matches no case
		/// and does nothing.
		/// </summary>
		public void PerformNavigationAction(NavigateAction action)
		{
			if (ActiveForm != null)
			{
				switch (action)
				{
					case NavigateAction.First:
						if (ActiveForm.CanNavigateFirst)
							ActiveForm.DoNavigateFirst();
						break;
					case NavigateAction.Previus:
						if (ActiveForm.CanNavigatePrevius)
							ActiveForm.DoNavigatePrevius();
						break;
					case NavigateAction.Next:
						if (ActiveForm.CanNavigateNext)
							ActiveForm.DoNavigateNext();
						break;
					case NavigateAction.Last:
						if (ActiveForm.CanNavigateLast)
							ActiveForm.DoNavigateLast();
						break;
				}
			}



		}

		/// <summary>
		/// Follows the same pattern as navigation: the screen's Supports flag gates each Do call,
		/// and an unknown or combined value is ignored.
		/// </summary>
		public void PerformDefaultAction(DefaultAction action)
		{
			if (ActiveForm != null)
			{
				switch (action)
				{
					case DefaultAction.Save:
						if (ActiveForm.SupportsSave)
							ActiveForm.DoSave();
						break;
					case DefaultAction.SaveAs:
						if (ActiveForm.SupportsSaveAs)
							ActiveForm.DoSaveAs();
						break;
					case DefaultAction.Print:
						if (ActiveForm.SupportsPrinting)
							ActiveForm.DoPrint();
						break;
					case DefaultAction.PrintPreview:
						if (ActiveForm.SupportsPrintPreview)
							ActiveForm.DoPrintPreview();
						break;
					case DefaultAction.Undo:
						if (ActiveForm.SupportsUndo)
							ActiveForm.DoUndo();
						break;
					case DefaultAction.Redo:
						if (ActiveForm.SupportsRedo)
							ActiveForm.DoRedo();
						break;

				}
			}
		}
		public IModuleBaseForm ActiveForm
		{
			get
			{
				return mbfActiveForm;
			}
			// Every assignment, including null or the same screen again, refreshes the toolbar and
			// raises OnActiveFormChanged.
			set
			{
				mbfActiveForm = value;
				ActiveFormChanged();
			}
		}

		private void ActiveFormChanged()
		{
			Kernel.GUIManager.ToolBarManager.UpdateButtonStates();

			// Subscribers get an OnActiveFormChangedEventArgs carrying the new active screen,
			// which may be null.
			if (OnActiveFormChanged != null)
				OnActiveFormChanged(this, new OnActiveFormChangedEventArgs(ActiveForm));

		}
		public event EventHandler OnActiveFormChanged;

		#endregion
		#region FormHandling
		/// <summary>
		/// Rekeys a screen only when the ids differ, oldId is registered and newId is free; in
		/// every other case nothing changes. Only the table key moves; the screen's own FormId
		/// property is left as it is.
		/// </summary>
		public void UpdateFormId(Guid oldId, Guid newId)
		{
			if (oldId != newId)
			{
				ModuleBaseForm oldForm = (ModuleBaseForm)Forms[oldId];
				ModuleBaseForm newlForm = (ModuleBaseForm)Forms[newId];
				if (oldForm != null && newlForm == null)
				{
					Forms.Remove(oldId);
					Forms.Add(newId, oldForm);
				}

			}
		}
		/// <summary>
		/// Returns true whenever formId is registered, including when a closing handler cancels.
		/// Returns false only for an unknown id.
		/// </summary>
		public bool CloseForm(Guid formId)
		{

			if (Forms[formId] != null)
			{
				IModuleBaseForm form = (ModuleBaseForm)Forms[formId];
				// RaiseOnFormClosing lets the screen's handlers cancel, and when none does it has
				// already raised the screen's OnClose.
				if (((ModuleBaseForm)form).RaiseOnFormClosing())
				{
					// ActiveForm is cleared first so the toolbar refresh and OnActiveFormChanged
					// happen before the screen goes away.
					bool wasActive = ActiveForm == form;
					if (wasActive)
					{
						ActiveForm = null;
					}
					if ((FormStyle == FormStyle.MdiStyle))
					{
						// In MDI mode the screen's parent is the MDIChildForm built by OpenForm,
						// and removal from Forms happens later in childForm_Closing.
						MDIChildForm childForm = (MDIChildForm)((ModuleBaseForm)form).Parent;
						try
						{
							// BeginInvoke needs the window handle; if it throws, the close runs
							// directly on this thread.
							childForm.BeginInvoke(new CloseFormDelegate(CloseFormDelegateMethod), childForm);
						}
						catch
						{
							CloseFormDelegateMethod(childForm);
						}
					}
					else
					{
						// The SDI host shows only the active screen, so it is cleared only when
						// the closed screen was that one.
						if (wasActive)
							SdiParentControl.Controls.Clear();
						Forms.Remove(formId);
					}
				}
				return true;
			}
			else
				return false;
		}
		public bool OpenForm( Guid FormID, IModuleBaseForm form)
		{
			return OpenForm(FormID, form, false);
		}

		public bool OpenForm( Guid FormID, IModuleBaseForm form, bool modal)
		{
			return OpenForm(FormID, form, modal, null);
		}

		public bool OpenForm(Guid formId, IModuleBaseForm form, EventHandler formClosedEventHandler)
		{
			return OpenForm(formId, form, false, formClosedEventHandler);
		}

		/// <summary>
		/// An id already in Forms brings that screen back instead of adding it again. A new id is
		/// registered, docked to fill its host, wired to formClosedEventHandler and made active
		/// before it is shown. Always returns true.
		/// </summary>
		public bool OpenForm(Guid formId, IModuleBaseForm form, bool modal, EventHandler formClosedEventHandler)
		{
			if (Forms[formId] == null)
			{
				Forms.Add(formId, form);
				form.Dock = DockStyle.Fill;
                if (formClosedEventHandler != null)
                {
                    form.OnClose += formClosedEventHandler;
                }
				ActiveForm = (ModuleBaseForm)Forms[formId];
                    
                
				if (FormStyle == FormStyle.MdiStyle)
				{

					// Wraps the screen in its own child window and hooks childForm_Closing, so
					// closing the window removes the screen from Forms.
					MDIChildForm childForm = new MDIChildForm(formId, (ModuleBaseForm)form);
					childForm.MdiParent = MdiParentForm;
					childForm.Closing += new System.ComponentModel.CancelEventHandler(childForm_Closing);
					try
					{
						// The show is queued on the child's message loop; when BeginInvoke throws
						// because no handle exists yet, the show runs at once instead.
						childForm.BeginInvoke(new ShowFormDelegate(ShowFormDelegateMethod), childForm, modal);
					}
					catch
					{
						ShowFormDelegateMethod(childForm, modal);
					}
				}
				else
				{
					ActiveForm = (ModuleBaseForm)Forms[formId];
					SdiParentControl.Controls.Clear();
					SdiParentControl.Controls.Add((ModuleBaseForm)ActiveForm);
				}

			}
			else
			{
				ActiveForm = (ModuleBaseForm)Forms[formId];
				if (FormStyle == FormStyle.MdiStyle)
				{
                    // Reopening in MDI mode relies on the screen still sitting in the child window
                    // built when it was first opened.
                    MDIChildForm childForm   = (MDIChildForm)((ModuleBaseForm)ActiveForm).Parent;
                    
					childForm.BeginInvoke(new ShowFormDelegate(ShowFormDelegateMethod), childForm, modal);
				}
				else
				{
					SdiParentControl.Controls.Clear();
					SdiParentControl.Controls.Add((ModuleBaseForm)ActiveForm);
				}
			}
			// Pumps pending window messages, which lets a queued show request run before the
			// method returns.
			Application.DoEvents();
			return true;

		}





		private void ShowFormDelegateMethod(MDIChildForm childForm, bool modal)
		{
			// A window that stays an MDI child cannot be shown as a dialog, so it is detached from
			// the MDI parent first.
			if (modal)
            {
                childForm.MdiParent = null;
				childForm.ShowDialog();
            }
			else
			{
				childForm.Show();
				childForm.BringToFront();
			}
		}

		private void CloseFormDelegateMethod(MDIChildForm childForm)
		{
			// CloseForm has asked the screens already.
			childForm.ClosingAsked = true;
			// Close raises Closing, so childForm_Closing then removes the screen from Forms.
			childForm.Close();
		}

		private void childForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// This is an exact type test, so a subclass of MDIChildForm would be skipped. Every
			// control in the window is cast to ModuleBaseForm, so the window must hold screens
			// only.
			if (sender.GetType() == typeof(MDIChildForm))
			{
				MDIChildForm childForm = (MDIChildForm)sender;
				foreach (Control ctrl in childForm.Controls)
				{
					ModuleBaseForm loadedform = (ModuleBaseForm)ctrl;
					// RaiseOnClose fires OnClose at most once per screen, so a screen already
					// closed through CloseForm is not notified twice.
					loadedform.RaiseOnClose();
					// A screen closed with its window's close box is no longer the active one.
					if (ActiveForm == loadedform)
						ActiveForm = null;
				}
				Forms.Remove(childForm.FormID);
			}

		}

        public System.Collections.Hashtable Forms
        {
            get { return formlist; }
        }

		/// <summary>
		/// Builds a flag set from the active screen: for example, with only CanNavigateNext and
		/// CanNavigateLast true the result is Next | Last. The result is None when there is no
		/// active screen or it does not support navigation.
		/// </summary>
		public NavigateAction GetCurrentNavigationActions()
		{
			NavigateAction na = NavigateAction.None;
			if (ActiveForm != null)
			{
				if (ActiveForm.SupportsNavigate)
				{
					if (ActiveForm.CanNavigateFirst)
						na = na | NavigateAction.First;
					if (ActiveForm.CanNavigatePrevius)
						na = na | NavigateAction.Previus;
					if (ActiveForm.CanNavigateNext)
						na = na | NavigateAction.Next;
					if (ActiveForm.CanNavigateLast)
						na = na | NavigateAction.Last;

				}
			}
			return na;
		}
		/// <summary>
		/// Builds flags the same way from the Supports properties: with SupportsSave and
		/// SupportsUndo true, the result is Save | Undo.
		/// </summary>
		public DefaultAction GetCurrentDefaultActions()
		{
			DefaultAction da = DefaultAction.None;
			if (ActiveForm != null)
			{
				if (ActiveForm.SupportsSave)
					da = da | DefaultAction.Save;

				if (ActiveForm.SupportsSaveAs)
					da = da | DefaultAction.SaveAs;

				if (ActiveForm.SupportsPrinting)
					da = da | DefaultAction.Print;

				if (ActiveForm.SupportsPrintPreview)
					da = da | DefaultAction.PrintPreview;

				if (ActiveForm.SupportsUndo)
					da = da | DefaultAction.Undo;

				if (ActiveForm.SupportsRedo)
					da = da | DefaultAction.Redo;


			}
			return da;
		}
		#endregion
		#region ContentDialog
		/// <summary>
		/// This field is static, so the dialog type is shared by all manager instances.
		/// </summary>
		private static Type typeContentDialogClassType;
		public Type ContentDialogClassType
		{
			get
			{
				return typeContentDialogClassType;
			}
			// A type that does not implement an interface named IContentDialog is ignored, and the
			// previous value is kept.
			set
			{
				if (value.GetInterface("IContentDialog") != null)
				{
					typeContentDialogClassType = value;
				}

			}
		}


		private static Type typeAnmeldeDialogClassType;
		public Type AnmeldeDialogClassType
		{
			get
			{
				return typeAnmeldeDialogClassType;
			}
			set
			{
				if (value.GetInterface("IAnmeldeDialog") != null)
				{
					typeAnmeldeDialogClassType = value;
				}

			}
		}
		/// <summary>
		/// Returns null until a type is set. The type needs a public parameterless constructor for
		/// Activator.CreateInstance.
		/// </summary>
		public IContentDialog CreateContentDialog()
		{
			if (ContentDialogClassType != null)
			{
				return (IContentDialog)Activator.CreateInstance(ContentDialogClassType);
			}
			else
				return null;
		}

		/// <summary>
		/// Works like CreateContentDialog, using the type accepted by AnmeldeDialogClassType.
		/// </summary>
		public IAnmeldeDialog CreateAnmeldeDialog()
		{
			if (AnmeldeDialogClassType != null)
			{
				return (IAnmeldeDialog)Activator.CreateInstance(AnmeldeDialogClassType);
			}
			else
				return null;
		}
		#endregion

		/// <summary>
		/// Signatures for the BeginInvoke calls that close and show child windows.
		/// </summary>
		private delegate void CloseFormDelegate(MDIChildForm childForm);
		private delegate void ShowFormDelegate(MDIChildForm childForm, bool modal);
	}
}
