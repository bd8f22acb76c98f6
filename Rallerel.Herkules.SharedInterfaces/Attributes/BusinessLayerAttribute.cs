/*
 * Attribute that holds the name of a business-layer type as a plain string, set once by the
 * constructor and exposed read-only.
 */
namespace Rallerel.Herkules.SharedInterfaces.Attributes
{
using System;
using Rallerel.Herkules.SharedInterfaces.Kernel;


  public class BusinessLayerAttribute : Attribute
	{
		#region Variables
		private string _businessLayerTypeName;
		#endregion
    #region Constructors
		/// <summary>
		/// Marked obsolete as an error, so any use fails to compile and the string constructor is
		/// the only usable one.
		/// </summary>
		[Obsolete("Verwenden Sie stattdessen die Methode \"BusinessLayerAttribute(string businessLayerTypeName)\"",true)]
		private BusinessLayerAttribute()
		{
		}
		public BusinessLayerAttribute(string businessLayerTypeName)
		{
			_businessLayerTypeName=businessLayerTypeName;
		}
    #endregion
    #region Properties
		public string BusinessLayerTypeName
		{
			get
			{
				return _businessLayerTypeName;
			}
		}
		#endregion

	}
}
