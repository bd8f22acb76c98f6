/*
 * Keeps toolbar tools in two Hashtables: registered tool descriptions from
 * RegisterTool(ToolDisplayProperties) and created tools from CreateTool(IToolBase).
 * OnAfterToolCreated carries AfterToolCreateEventArgs. It also exposes the default and navigation
 * button managers and a FileNewMenu.
 */
using System;
using System.Collections;
namespace Rallerel.Herkules.SharedInterfaces.GUI
{


	/// <summary>
	/// Generic callback that takes a sender and a typed value; for example,
	/// SetValueMethod&lt;string&gt; receives a string.
	/// </summary>
	public delegate void SetValueMethod<T>(object sender, T value);

	/// <summary>
	/// Summary description for IToolBarManager.
	/// </summary>
	public interface IToolBarManager
	{
		void RegisterTool(ToolDisplayProperties tool);

		void CreateTool(IToolBase tool);

		Hashtable RegisteredTools
		{
			get;
		}

		event EventHandler<AfterToolCreateEventArgs> OnAfterToolCreated;

		Hashtable CreatedTools
		{
			get;
		}

		void UpdateButtonStates();

		IDefaultButtonManager DefaultButtons
		{
			get;
		}

		INavigationButtonManager NavigationButtons
		{
			get;
		}

		ContextMenu FileNewMenu
		{
			get;
		}
	}
}
