namespace Rallerel.Herkules.SharedInterfaces.Kernel
{
	using System;

	/// <summary>
	/// Repräsentiert eine Benutzergruppe im Herkules.
	/// </summary>
	public class UserGroup
	{
		#region Private Felder
		private System.Guid _userGroupId;
		private string _userGroupName;
		private UserGroup _parentUserGroups;
		#endregion

		#region Konstruktoren
		/// <summary>
		/// Private so a group is always built with id and name.
		/// </summary>
		private UserGroup()
		{
		}
		/// <summary>
		/// Standardkonstruktor
		/// </summary>
		public UserGroup(Guid userGroupId, string userGroupName)
		{
			UserGroupId = userGroupId;
			UserGroupName = userGroupName;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Herkules Id der Benutzergruppe.
		/// </summary>
		public System.Guid UserGroupId
		{
			get{return this._userGroupId;}
			// Id, name and parent are fixed after construction; the parent can only be set inside
			// this class, so it stays null from the public constructor.
			private set{this._userGroupId = value;}
		}

		/// <summary>
		/// Ein vom Benutzer vergebener Name für die Benutzergruppe.
		/// </summary>
		public string UserGroupName
		{
			get{return this._userGroupName;}
			private set{this._userGroupName = value;}
		}

		/// <summary>
		/// Bei Bedarf von Hierarchie-Unterstützenden Data-Access-Layern kann hier eine übergeordnete Benutzergruppe vorgegeben werden.
		/// </summary>
		public UserGroup  ParentUserGroup
		{
			// A null parent marks a top-level group.
			get{return this._parentUserGroups;}
			private set{this._parentUserGroups = value;}
		}
		#endregion
	}
}
