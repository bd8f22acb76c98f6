/*
 * Plain data for one status bar panel: a text caption and an optional image, both null until they
 * are set.
 */
using System;
using System.Drawing;

namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	public class StatusBarPanel
	{
		public StatusBarPanel()
		{
		}
	
		private String _caption;
		public String Caption
		{
			get{ return this._caption;}
			set{ this._caption = value;}
		}

		private Image _icon;
		public Image Icon
		{
			get{ return this._icon;}
			set{ this._icon = value;}
		}
	}
}
