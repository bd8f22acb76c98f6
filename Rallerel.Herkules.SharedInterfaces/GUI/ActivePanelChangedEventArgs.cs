namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	using System;
	
	/// <summary>
	/// Eventargumente beim ändern des activien Panels.
	/// </summary>
	public class ActivePanelChangedEventArgs : EventArgs
	{
		#region Private Felder
		private NavPanel pnl;
		#endregion

		#region Konstruktoren
		/// <summary>
		/// Standardkonstruktor.
		/// </summary>
		/// <param name="panel">aktives Panel.</param>
		public ActivePanelChangedEventArgs(NavPanel panel)
		{
			// The panel is stored as given and may be null.
			Panel = panel;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the accive panel.
		/// </summary>
		public NavPanel Panel
		{
			get{return pnl;}
			set{pnl = value;}
		}
		#endregion
	}
}
