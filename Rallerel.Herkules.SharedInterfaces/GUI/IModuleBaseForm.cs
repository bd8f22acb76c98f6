/*
 * Contract for a module form that the host drives only through this interface. It covers the
 * caption, image and icon, context menus, sizing and docking. Optional capabilities (navigation,
 * save, save-as, printing, undo and redo) each pair a Supports… flag with Do… methods. Toolbar
 * clicks arrive through HandleEvent, and closing goes through RaiseOnFormClosing and the
 * OnFormClosing event.
 */
using System;
using System.ComponentModel;

namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	/// <summary>
	/// Summary description for IModuleBaseForm.
	/// </summary>
	public interface IModuleBaseForm
	{
		String Caption
		{
			get;
			set;
		}

		event EventHandler OnCaptionChanged;

		
		bool HandleEvent(ToolEvent te);
	
		/// <summary>
		/// Returns bool, while OnFormClosing uses CancelEventHandler, whose CancelEventArgs.Cancel
		/// lets a subscriber veto the close.
		/// </summary>
		bool RaiseOnFormClosing();

		event CancelEventHandler OnFormClosing;

		object ResultObject
		{
			get;
		}

		System.Windows.Forms.ErrorProvider FormErrorProvider
		{
			get;
		}


		#region Contextmenues

		ContextMenu[] ContextMenus
		{
			get;
			set;
		}
		#endregion

        
        
		#region Controls

    	System.Windows.Forms.Control.ControlCollection Controls
		{
			get;
		}

		#endregion

		#region Navigation

		bool SupportsNavigate
		{
			get;
		}

		/// <summary>
		/// Each Can… flag pairs with the DoNavigate… method for the same direction, so each
		/// direction can be enabled on its own.
		/// </summary>
		bool CanNavigateFirst
		{
			get;
		}

		bool CanNavigatePrevius
		{
			get;
		}

		bool CanNavigateNext
		{
			get;
		}
		bool CanNavigateLast
		{
			get;
		}

		void DoNavigateFirst();

		void DoNavigatePrevius();

		void DoNavigateNext();

		void DoNavigateLast();

		#endregion

		#region save

		bool SupportsSave
		{
			get;
		}

		void DoSave();

		event EventHandler OnDoSave;

		#endregion

		#region SaveAs

		bool SupportsSaveAs
		{
			get;
		}

		event EventHandler OnDoSaveAs;

		void DoSaveAs();

		#endregion
		
		#region print
		
		bool SupportsPrinting
		{
			get;
		}

		void DoPrint();

		bool SupportsPrintPreview
		{
			get;
		}

		void DoPrintPreview();

		#endregion

		#region undo
		bool SupportsUndo
		{
			get;
		}
		
		void DoUndo();

		#endregion
		
		#region redo

		bool SupportsRedo
		{
			get;
		}

		void DoRedo();

		#endregion

		System.Windows.Forms.DockStyle Dock
		{
			get;
			set;
		}

		void UpdateToolBarButtonStates();


		#region resizing

		/// <summary>
		/// Height, Width and Dock use the same names and types as the Windows Forms Control
		/// members, letting the host size a form it sees only through this interface.
		/// </summary>
		int Height
		{
			get;
			set;
		}

		int Width
		{
			get;
			set;
		}

		#endregion resizing

		System.Drawing.Image Image
		{
			get;
			set;
		}


		System.Drawing.Icon Icon
		{
			get;
			set;
		}


		event EventHandler OnClose;
        /// <summary>
        /// Both are settable, so a host can assign the identity and the parent form after the form
        /// has been constructed.
        /// </summary>
        Guid FormId { get; set; }
        IModuleBaseForm ParentForm { get;  set; }

		
		#region Tag

		object Tag
		{
			get;
			set;
		}
		#endregion
	}
}
