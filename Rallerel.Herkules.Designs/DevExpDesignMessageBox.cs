/*
 * Adapts the shared IMessageBox interface to DevExpress message boxes. Each Show overload passes
 * its arguments unchanged to the XtraMessageBox.Show overload with the same parameters and returns
 * the DialogResult the user picked. The class holds no state, so the form manager can create a new
 * instance for every request.
 */
using System.Windows.Forms;
using Rallerel.Herkules.SharedInterfaces.GUI;
using DevExpress.XtraEditors;

namespace Rallerel.Herkules.Designs
{
	/// <summary>
	/// Zusammenfassung für DevExpMessageBox.
	/// </summary>
	public class DevExpDesignMessageBox : IMessageBox
	{
		public System.Windows.Forms.DialogResult Show(string text)
		{
			return DevExpress.XtraEditors.XtraMessageBox.Show(text);
		}

		public System.Windows.Forms.DialogResult Show(string text, string caption)
		{
			return DevExpress.XtraEditors.XtraMessageBox.Show(text,caption);
		}

		public System.Windows.Forms.DialogResult Show(string text, string caption, MessageBoxButtons buttons)
		{
	
			return DevExpress.XtraEditors.XtraMessageBox.Show(text,caption,buttons);
		}

		public System.Windows.Forms.DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return DevExpress.XtraEditors.XtraMessageBox.Show(text,caption,buttons,icon);
	
		}

		public System.Windows.Forms.DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			return DevExpress.XtraEditors.XtraMessageBox.Show(text,caption,buttons,icon,defaultButton);
		}
	}
}
