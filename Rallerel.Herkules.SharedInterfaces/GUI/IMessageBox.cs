/*
 * Message-box service with five Show overloads. Each overload adds one parameter to the one
 * before: caption, then buttons, then icon, then default button. Every overload returns a
 * DialogResult.
 */
using System.Windows.Forms;

namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	/// <summary>
	/// Summary description for IMessageBox.
	/// </summary>
	public interface IMessageBox
	{
		DialogResult Show(string text);
		DialogResult Show(string text, string caption);
		DialogResult Show(string text, string caption, MessageBoxButtons buttons);
		DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);
		DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton);
	}
}
