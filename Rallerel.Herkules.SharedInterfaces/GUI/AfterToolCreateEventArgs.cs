namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	using System;
	
	/// <summary>
	/// Eventargumente beim Erstellen eines Werkzeuges.
	/// </summary>
	public class AfterToolCreateEventArgs : EventArgs
	{
		#region Private Felder
		private Guid toolId;
		#endregion
		
		#region Konstruktoren
		/// <summary>
		/// Standardkonstruktor.
		/// </summary>
		/// <param name="createdToolId">Id des erstellten Werkzeuges.</param>
		public AfterToolCreateEventArgs(Guid createdToolId)
		{
			// The id is stored as given; an empty Guid is not rejected here.
			ToolId = createdToolId;
		}
		#endregion
		
		#region Properties
		/// <summary>
		/// Gets or sets the Id of the created tool.
		/// </summary>
		public Guid ToolId
		{
			get{return toolId;}
			set{toolId = value;}
		}
		#endregion
	}
}
