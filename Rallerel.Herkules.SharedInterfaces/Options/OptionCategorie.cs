/*
 * Describes an option category by Guid and name. It links to a parent category only through the
 * parent's Guid, never through an object reference, so following the hierarchy means looking up
 * categories by id.
 */
using System;

namespace Rallerel.Herkules.SharedInterfaces.Options
{
	
	/// <summary>
	/// Zusammenfassend Beschreibung für Kategorien.
	/// </summary>
	public class OptionCategorie
	{
		#region Contructors

    /// <summary>
    /// Leaves all three properties at their default values for the caller to set.
    /// </summary>
    public OptionCategorie()
		{
			
		}
    /// <summary>
    /// ParentCategorieId stays at its default value with this constructor.
    /// </summary>
    public OptionCategorie(Guid categoryId,string bezeichnung)
    {
      CategorieId=categoryId;
      Name=bezeichnung;
    }

    public OptionCategorie(Guid categoryId,string bezeichnung,Guid parentCategoryId)
    {
      CategorieId=categoryId;
      Name=bezeichnung;
      ParentCategorieId=parentCategoryId;
    }
    #endregion
    #region Properties
		private Guid _categorieId;

		public Guid CategorieId
		{
			get
			{
				return _categorieId;
			}
			set
			{
				_categorieId=value;
			}
		}

    private string _name;

    public string Name
    {
      get
      {
        return _name;
      }
      set
      {
        _name=value;
      }
    }

		private Guid _parentCategorieId;

		public Guid ParentCategorieId
		{
			get
			{
				return _parentCategorieId;
			}
			set
			{
				_parentCategorieId=value;
			}
		}
    #endregion
	}

}
