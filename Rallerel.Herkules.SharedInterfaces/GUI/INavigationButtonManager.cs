/*
 * Navigation counterpart of the default buttons: one toolbar plus four settable tool slots for
 * first, previus, next and last.
 */
namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	/// <summary>
	/// Summary description for INavigationButtonManager.
	/// </summary>
	public interface INavigationButtonManager
	{
		IToolBarBase NavigationToolBar
		{
			get;
			set;
		}

		IToolBase FirstButton
		{
			get;
			set;
		}

		IToolBase PreviusButton
		{
			get;
			set;
		}

		IToolBase NextButton
		{
			get;
			set;
		}

		IToolBase LastButton
		{
			get;
			set;
		}
	}
}
