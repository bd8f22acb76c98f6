/*
 * Plain data for a dialog button: its text, icon, visibility and enablement, whether it is the
 * accept or cancel button, and the DialogResult it returns.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Rallerel.Herkules.IErrorSys
{
	public class ButtonProperties
	{
		public ButtonProperties()
		{
		}
		public String Text;
		public Image Icon;
		public bool Visible = true;
		public bool Enabled = true;
		public bool AcceptButton = false;
		public bool CancelButton = false;
		public DialogResult Result = DialogResult.None;

	}
}
