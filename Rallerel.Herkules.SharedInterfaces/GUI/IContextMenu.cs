/*
 * Describes a named context menu identified by a Guid and carrying any object it refers to. It
 * exposes an OnBeforPopUp event, an UpdateButtonStates call and PopUp, which takes the point to
 * show at.
 */
using System;
using System.Drawing;

namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	/// <summary>
	/// Summary description for IContextMenu.
	/// </summary>
	public interface IContextMenu
	{
		String Name
		{
			get;
			set;
		}

		Guid ContextMenuId
		{
			get;
			set;
		}

		object ContextMenuObject
		{
			get;
			set;
		}

		void UpdateButtonStates();

		event EventHandler OnBeforPopUp;

		void PopUp(Point position);
	}
}
