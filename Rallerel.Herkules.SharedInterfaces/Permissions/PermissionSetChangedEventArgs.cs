namespace Rallerel.Herkules.SharedInterfaces.Permissions
{
	using System;
	
	/// <summary>
	/// Argumente des Ereignises "PermissionSetChanged" welches bei änderung eines PermissionSets geworfen wird.
	/// </summary>
	public class PermissionSetChangedEventArgs : EventArgs
	{
		#region Private Felder
		/// <summary>
		/// Old and new values are both kept so handlers can compare what changed.
		/// </summary>
		private Right _right;
		private PermissionSet _oldValue;
		private PermissionSet _newValue;
		private PermissionObjectType _permissionType;
		private Guid _permissionObjectId;
		#endregion

		#region Konstruktoren
		/// <summary>
		/// Standardkonstruktor.
		/// </summary>
		/// <param name="right">Das geänderte Recht.</param>
		/// <param name="oldValue">Der alte Wert.</param>
		/// <param name="newValue">Der neue Wert.</param>
		/// <param name="permissionType">Der Typ des Permission-Objektes (Benutzer, Benutzergruppe oder Ressolution).</param>
		/// <param name="permissionObjectId">Id des Permission-Objektes.</param>
		public PermissionSetChangedEventArgs(Right right, PermissionSet oldValue, PermissionSet newValue, PermissionObjectType permissionType, Guid permissionObjectId)
		{
			// Values are stored as given; no check that old and new differ.
			this.Right = right;
			OldValue = oldValue;
			NewValue = newValue;
			PermissionType = permissionType;
			PermissionObjectId = permissionObjectId;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the Right.
		/// </summary>
		public Right Right
		{
			get{return this._right;}
			set{this._right = value;}
		}

		/// <summary>
		/// Gets or sets the old PermissionSet.
		/// </summary>
		public PermissionSet OldValue
		{
			get{return this._oldValue;}
			set{this._oldValue = value;}
		}

		/// <summary>
		/// Gets or sets the new PermissionSet.
		/// </summary>
		public PermissionSet NewValue
		{
			get{return this._newValue;}
			set{this._newValue = value;}
		}

		/// <summary>
		/// Gets or sets the type of the Permission Object (User, Transient...).
		/// </summary>
		public PermissionObjectType PermissionType
		{
			get{return this._permissionType;}
			set{this._permissionType = value;}
		}

		/// <summary>
		/// Gets or sets the ID of the Permission Object.
		/// </summary>
		public Guid PermissionObjectId
		{
			get{return this._permissionObjectId;}
			set{this._permissionObjectId = value;}
		}
		#endregion
	}
}
