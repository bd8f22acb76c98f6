namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	using System;
	
	/// <summary>
	/// Repräsentiert die Einträge eines Kontextmenüs.
	/// </summary>
	public class ContextMenuEntry
	{
		#region Private Felder
		private bool _visible;
		private bool _beginGroup;
		private Guid _toolId;
		#endregion

		#region Konstruktoren
		/// <summary>
		/// Standard-Konstruktor
		/// </summary>
		public ContextMenuEntry()
		{
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="toolId">Id des Werkzeuges.</param>
		/// <param name="visible">Gibt an ob der Menüeintrag sichtbar sein soll.</param>
		public ContextMenuEntry(Guid toolId, bool visible)
		{
			// The two-argument form leaves BeginGroup false.
			Visible = visible;
			ToolId = toolId;
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="toolId">Id des Werkzeuges.</param>
		/// <param name="visible">Gibt an ob der Menüeintrag sichtbar sein soll.</param>
		/// <param name="beginGroup">Ob der Eintrag eine neue Menügruppe beginnen soll.</param>
		public ContextMenuEntry(Guid toolId, bool visible, bool beginGroup)
		{
			Visible = visible;
			ToolId = toolId;
			BeginGroup = beginGroup;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets if the ContextMenu entry is visible.
		/// </summary>
		public bool Visible
		{
			get{return this._visible;}
			set{this._visible = value;}
		}

		/// <summary>
		/// Gets or sets if the ContextMenu entry should begin a new group.
		/// </summary>
		public bool BeginGroup
		{
			get{return this._beginGroup;}
			set{this._beginGroup = value;}
		}

		/// <summary>
		/// Gets or sets the Id of the tool.
		/// </summary>
		public Guid ToolId
		{
			get{return this._toolId;}
			set{this._toolId = value;}
		}
		#endregion
	}

}
