using System;

namespace Rallerel.Herkules.SharedInterfaces.Permissions
{
	/// <summary>
	/// Repräsentiert eine Kategorie von Rechten.
	/// </summary>
	public class RightsCategory
	{
		#region Private Felder
		private System.Guid _categoryId;
		private string _name;
		/// <summary>
		/// An empty ParentCategoryId is the default when no parent is set.
		/// </summary>
		private System.Guid _parentCategoryId;
		#endregion

		public RightsCategory()
		{
		}

		#region Properties
		/// <summary>
		/// Gets or sets the Id of the RightsCategory.
		/// </summary>
		public System.Guid CategoryId
		{
			get{return this._categoryId;}
			set{this._categoryId = value;}
		}

		/// <summary>
		/// Gets or sets the Name of the RightsCategory.
		/// </summary>
		public string Name
		{
			get{return this._name;}
			set{this._name = value;}
		}

		/// <summary>
		/// Gets or sets the ParentCategoryId of the RightsCategory.
		/// </summary>
		public System.Guid ParentCategoryId
		{
			get{return this._parentCategoryId;}
			set{this._parentCategoryId = value;}
		}
		#endregion
	}
}
