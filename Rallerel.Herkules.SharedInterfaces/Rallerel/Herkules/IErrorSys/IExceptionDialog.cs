/*
 * Contract for a dialog that shows an error through error, action, scope and extra texts, a
 * caption, a message box icon and three configurable buttons, returning the user's DialogResult.
 */
using System.Windows.Forms;

namespace Rallerel.Herkules.IErrorSys 
{
	public interface IExceptionDialog
	{
		string ErrorText
		{
			get; set;
		}
		string ActionText
		{
			get; set;
		}
		string ScopeText
		{
			get; set;
		}
		string MoreText
		{
			get; set;
		}
		string Caption
		{
			get; set;
		}

		MessageBoxIcon IconIndex
		{
			get; set;
		}

		ButtonProperties Button1
		{
			get; set;
		}
		ButtonProperties Button2
		{
			get; set;
		}
		ButtonProperties Button3
		{
			get; set;
		}

		DialogResult ShowException();
	}
}
