namespace Rallerel.Herkules.SharedInterfaces.Kernel
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Repräsentiert einen Benutzer.
	/// </summary>
	public class User
	{
		#region Private Felder
		private System.Guid _userId;
		private string _userName;
		private List<UserGroup> _userGroups;
		#endregion

		#region Konstruktoren
		/// <summary>
		/// Private so every user has an id and a name.
		/// </summary>
		private User ()
		{
		}
		/// <summary>
		/// Standardkonstruktor
		/// </summary>
		/// <param name="userId">Id des User.</param>
		/// <param name="userName">Name des Users, welcher zb. beim Login angegeben wird.</param>
		public User (Guid userId, string userName)
		{
			UserId = userId;
			UserName = userName;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Die Id des Users. (Herkules Intern)
		/// </summary>
		public Guid UserId
		{
			get{return this._userId;}
			set{this._userId = value;}
		}

		/// <summary>
		/// Name des angemeldeten Users.
		/// </summary>
		public string UserName
		{
			get{return this._userName;}
			set{this._userName = value;}
		}

		/// <summary>
		/// Liste der Benutzergruppen denen der angemeldete Benutzer angehört.
		/// </summary>
		public List<UserGroup> UserGroups
		{
			// The list is created on first read, so UserGroups never returns null and callers add
			// groups to it directly.
			get
			{
				if(_userGroups == null)
				{
					this._userGroups = new List<UserGroup>();
				}
				return (List<UserGroup>)this._userGroups;
			}
		}
		#endregion
	}
}
