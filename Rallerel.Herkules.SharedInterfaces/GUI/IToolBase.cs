/*
 * Base of every toolbar tool: the underlying object as Tool, a Guid id, visibility, enabled state,
 * an UpdateUI flag, tag, tooltip and description.
 */
using System;
namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	/// <summary>
	/// Summary description for IToolBase.
	/// </summary>
	public interface IToolBase
	{
		object Tool
		{
			get;
		}

		Guid ToolId
		{
			get;
		}

		bool Visible
		{
			get;
			set;
		}
        bool Enabled
        {
            get;
            set;
        }

		bool UpdateUI
		{
			get;
			set;
		}

		object Tag
		{
			get;
			set;
		}

		string ToolTip
		{
	        get;
			set;
		}

		String Description 
		{
			get;
			set;
		}

		bool ToolHasEventsRegisterd();

		bool RaiseToolClicked();

		/// <summary>
		/// Uses EventHandler&lt;EventArgs&gt;, so handlers receive a plain EventArgs.
		/// </summary>
		event EventHandler<EventArgs> ToolClicked;
	}
}
