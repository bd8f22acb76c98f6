/*
 * Declares the data access for categories, which can sit below a parent category. Queries return
 * DataSetCategories filtered by id, parent, option or option kind.
 */
using System;
using Rallerel.Herkules.Dal.IHerkulesSys.DataSets;

namespace Rallerel.Herkules.Dal.IHerkulesSys.Categories
{
    public interface IDalCategories
    {
        #region Public Functions
        Guid CreateCategorie(string title, Guid categorieId);
        /// <summary>
        /// The overloads with parentCategorieId create a category below another one, or move it
        /// there on update.
        /// </summary>
        Guid CreateCategorie(string title, Guid categorieId, Guid parentCategorieId);
        void UpdateCategorie(Guid categorieId, string title);
        void UpdateCategorie(Guid categorieId, string title, Guid parentCategorieId);
        void DeleteCategorie(Guid categorieId);
        DataSetCategories GetCategories();
        DataSetCategories GetRightsCategories();
        DataSetCategories GetCategorieById(Guid categorieId);
        DataSetCategories GetCategoriesByParentId(Guid parentCategorieId);
        DataSetCategories GetCategoriesByOptionsId(Guid optionId);
        DataSetCategories GetBranchOptionCategories();
        DataSetCategories GetTerminalOptionCategories();
        DataSetCategories GetUserOptionCategories();
        DataSetCategories GetComputerOptionCategories();
        #endregion
    }
}
