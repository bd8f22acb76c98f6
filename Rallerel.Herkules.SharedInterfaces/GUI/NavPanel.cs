using System;
using System.Drawing;

namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	/// <summary>
	/// Darstellung eines herkulesinternen Navigationspanels.
	/// </summary>
	public class NavPanel
	{
		#region Private Felder
		/// <summary>
		/// Caption text of the Panel.
		/// </summary>
		private string _caption;
		/// <summary>
		/// Id of the Panel.
		/// </summary>
		private Guid gPanelId;
		/// <summary>
		/// Controlreference that describe the panel in the user interface.
		/// </summary>
		private IModuleBaseForm cChildControl;
		
		/// <summary>
		/// Icons are stored by reference; this class never disposes them.
		/// </summary>
		private System.Drawing.Image _smallIcon;

		private System.Drawing.Image _largeIcon;

		#endregion

		public NavPanel()
		{
		}

		#region Properties
		/// <summary>
		/// Gets or sets the caption text of the panel.
		/// </summary>
		public string Caption
		{
			get{return this._caption;}
			set{this._caption = value;}
		}

		/// <summary>
		/// Gets or sets the id of the Panel.
		/// </summary>
		public Guid PanelId
		{
			get{return gPanelId;}
			set{gPanelId = value;}
		}

		/// <summary>
		/// Gets or sets the controlreference that describe the panel in the user interface.
		/// </summary>
		public IModuleBaseForm PanelControl
		{
			// The UI control is held here; its lifetime is managed elsewhere.
			get{return cChildControl;}
			set{cChildControl = value;}
		}

		/// <summary>
		/// 	<para>Gets or sets the SmallIcon of the NavPanel.</para>
		/// </summary>
		/// <value><para>The smallIcon of the NavPanel.</para></value>
		public System.Drawing.Image SmallIcon
		{
			get{return this._smallIcon;}
			set{this._smallIcon = value;}
		}

		public System.Drawing.Image LargeIcon
		{
			get{return this._largeIcon;}
			set{this._largeIcon = value;}
		}

		#endregion
	}
}
