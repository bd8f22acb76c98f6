namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	using System;
	using System.Collections;
	
	/// <summary>
	/// Repräsentiert ein Kontextmenü innerhalb von Herkules.
	/// </summary>
	public class ContextMenu
	{
		#region Private Felder
		private Guid _contextMenuId;
		private string _name;
		/// <summary>
		/// This field is public as well as the property, so callers can bypass MenuEntrys.
		/// </summary>
		public ContextMenuEntry[] _menuEntrys;
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the Id of the ContextMenu.
		/// </summary>
		public Guid ContextMenuId
		{
			get{return this._contextMenuId;}
			set{this._contextMenuId = value;}
		}

		/// <summary>
		/// Gets or sets the text of the ContextMenu.
		/// </summary>
		public string Name
		{
			get{return this._name;}
			set{this._name = value;}
		}

		/// <summary>
		/// Gets or sets the ContextMenu entrys.
		/// </summary>
		public ContextMenuEntry[] MenuEntrys
		{
			get{return this._menuEntrys;}
			set{this._menuEntrys = value;}
		}
		#endregion

		#region Methoden
		/// <summary>
		/// Add a Entry to the MenuEntry array.
		/// </summary>
		/// <param name="entry">Entry to append.</param>
		public void AddEntry(ContextMenuEntry entry)
		{
			// Builds a new array each call, so adding n entries costs O(n²) copies, and references
			// to the old array are not updated.
			ArrayList resultList = new ArrayList();
			if (this.MenuEntrys != null)
			{
				resultList.AddRange(this.MenuEntrys);
			}
			resultList.Add(entry);

			// A null entry is allowed and stored as a null element.
			this.MenuEntrys = (ContextMenuEntry[])resultList.ToArray(typeof(ContextMenuEntry));
		}

		#endregion Methoden

		#region Konstruktoren

		/// <summary>
		/// Default-Konstruktor
		/// </summary>
		public ContextMenu()
		{
		}
		#endregion Konstruktoren
	}
}
