/*
 * Attribute that holds the type name of a data-access layer facade class as an unchecked string.
 * The value is set only by the constructor and is read-only afterwards. The class declares no
 * AttributeUsage, so the default usage applies.
 */
using System;

namespace Rallerel.Herkules.SharedInterfaces.Attributes
{
	/// <summary>
	/// Typendefinition der Fassadenklasse des Zugriffschichtmoduls
	/// </summary>
	public class DataAccessLayerAttribute : Attribute
	{
		#region Variables
		private string _dataAccessLayerTypeName;
    #endregion
    #region Constructors
		/// <summary>
		/// Obsolete with the error flag set, so the parameterless form can never be compiled
		/// against.
		/// </summary>
		[Obsolete("Verwenden Sie stattdessen die Methode \"DataAccessLayerAttribute(string dataAccessLayerTypeName)\"",true)]
		private DataAccessLayerAttribute()
		{
		}
		public DataAccessLayerAttribute(string dataAccessLayerTypeName)
		{
			_dataAccessLayerTypeName=dataAccessLayerTypeName;
		}
    #endregion
    #region Properties
		/// <summary>
		/// Der Typ der Fassadenklasse
		/// </summary>
		public string DataAccessLayerTypeName
		{
			get
			{
				return _dataAccessLayerTypeName;
			}
		}
    #endregion
	}
}
