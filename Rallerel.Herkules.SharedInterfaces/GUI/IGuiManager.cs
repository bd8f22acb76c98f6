/*
 * Single access point for the toolbar, status-bar, navigation-panel and form managers, the status
 * dialog and the help assistent.
 */
using System.Threading;

namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	/// <summary>
	/// Summary description for IGuiManager.
	/// </summary>
	public interface IGuiManager
	{
		IToolBarManager ToolBarManager
		{
			get;
		}

		IStatusBarManager StatusBarManager
		{
			get;
		}

		INavPanelManager NavPanelManager
		{
			get;
		}

		IFormManager FormManager
		{
			get;
		}

		/// <summary>
		/// Takes the ThreadStart to run and the StatusDisplayStyle to show. The next overload also
		/// takes StatusDialogInitValues.
		/// </summary>
		void StartStatusThread(StatusDisplayStyle DisplayStyle, ThreadStart Method);

		void StartStatusThread(StatusDialogInitValues statusInformations, StatusDisplayStyle DisplayStyle, ThreadStart Method);

		IStatusDialog StatusDialog
		{
			get;
			set;
		}

		IHelpAssistent HelpAssistentManager
		{
			get;
		}
	}
}
