/*
 * Attribute that holds the type name of the GUI-layer facade class as a string. The value comes
 * only from the constructor and is read-only afterwards; nothing here checks that the name
 * resolves to a real type.
 */
using System;

namespace Rallerel.Herkules.SharedInterfaces.Attributes
{
using Rallerel.Herkules.SharedInterfaces.Kernel;


  /// <summary>
	/// Typendefinition des der Fassadenklasse der GUI-Schicht im Modul
	/// </summary>	
	public class UserInterfaceLayerAttribute : Attribute
	{
		#region Variables
		private string _userInterfaceLayerTypeName;
		#endregion
    #region Constructors
		/// <summary>
		/// Obsolete with the error flag set, so only the string constructor can be used.
		/// </summary>
		[Obsolete("Verwenden Sie stattdessen die Methode \"UserInterfaceLayerAttribute(string userInterfaceLayerTypeName)\"",true)]
		private UserInterfaceLayerAttribute()
		{
		}
		public UserInterfaceLayerAttribute(string userInterfaceLayerTypeName)
		{
			_userInterfaceLayerTypeName=userInterfaceLayerTypeName;
		}
    #endregion
		#region Properties
		/// <summary>
		/// Der Typ der Fasssadenklasse
		/// </summary>
		public string UserInterfaceLayerTypeName
		{
			get
			{
				return _userInterfaceLayerTypeName;
			}
		}
    #endregion
	}
}
