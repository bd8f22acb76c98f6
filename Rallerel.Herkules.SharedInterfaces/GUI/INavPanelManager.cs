/*
 * Keeps navigation panels in a Hashtable and tracks one active panel, with an ActivePanelChanged
 * event. It also receives tool clicks as ToolEvent and reports its current DefaultAction.
 */
using System;
using System.Collections;

namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	/// <summary>
	/// Summary description for INavPanelManager.
	/// </summary>
	public interface INavPanelManager
	{
		bool ToolClicked(ToolEvent te);

		NavPanel ActivePanel
		{
			get;
			set;
		}

		Hashtable Panels
		{
			get;
		}

		DefaultAction GetCurrentDefaultActions();

		event EventHandler ActivePanelChanged;
	}
}
