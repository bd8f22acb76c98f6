/*
 * Describes a dialog window that hosts one module form with up to three configurable buttons,
 * window-chrome switches and a result value. The caller configures it and then calls ShowDialog,
 * which returns a DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	/// <summary>
	/// Summary description for IContentDialog.
	/// </summary>
	public interface IContentDialog
	{
		Icon DialogIcon 
		{
			get;
			set;
		}

		String Caption 
		{
			get;
			set;
		}

		IModuleBaseForm ChildControl 
		{
			get;
			set;
		}

		Control.ControlCollection ChildControls 
		{
			get;
		}

		bool HasHelpButton 
		{
			get;
			set;
		}

		bool HasMinimizeBox 
		{
			get;
			set;
		}

		bool HasMaximizeBox 
		{
			get;
			set;
		}

		bool ShowInTaskBar 
		{
			get;
			set;
		}

		bool TopMost 
		{
			get;
			set;
		}

		bool ControlBox 
		{
			get;
			set;
		}

		ButtonProperties Button1
		{
			get;
			set;
		}

		ButtonProperties Button2
		{
			get;
			set;
		}

		ButtonProperties Button3
		{
			get;
			set;
		}
		
		/// <summary>
		/// Result is settable as well as being returned by ShowDialog, so the hosted content can
		/// set the outcome before the dialog closes.
		/// </summary>
		DialogResult Result
		{
			get;
			set;
		}

		DialogResult ShowDialog();

		void Close();

		FormStartPosition StartPosition
		{
			get;
			set;
		}

		/// <summary>
		/// Both overloads match the Windows Forms Control.BeginInvoke signatures and return an
		/// IAsyncResult the caller can wait on.
		/// </summary>
		IAsyncResult BeginInvoke(Delegate method);
		IAsyncResult BeginInvoke(Delegate method, params object[] args);

	}
}
