/*
 * Event arguments that carry a context menu, which handlers may read or replace through the
 * settable Menu property.
 */
using System;

namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	public class ContextMenuSetEventArgs : EventArgs
	{
		private IContextMenu _menu;

		public ContextMenuSetEventArgs( IContextMenu menu )
		{
			_menu = menu;
		}

		public IContextMenu Menu
		{
			get { return _menu; }
			set { _menu = value; }
		}
	}
}
