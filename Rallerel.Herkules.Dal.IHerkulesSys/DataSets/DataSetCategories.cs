/*
 * Typed container for the Categories table keyed by CategorieId; unlike most tables here it
 * exposes lookup, creation and insertion of rows, and each row carries a ParentCategorieId Guid
 * besides its Title.
 */
using System;
using System.Data;

namespace Rallerel.Herkules.Dal.IHerkulesSys.DataSets
{
    /// <summary>
    /// Typisiertes DataSet mit der Tabelle Categories.
    /// </summary>
    public class DataSetCategories : DataSet
    {
        public DataSetCategories()
        {
            DataSetName = "DataSetCategories";
            Tables.Add(new CategoriesDataTable());
        }

        public CategoriesDataTable Categories
        {
            get { return (CategoriesDataTable)Tables["Categories"]; }
        }

        public class CategoriesDataTable : TypedTable<CategoriesRow>
        {
            public CategoriesDataTable()
                : base("Categories", new string[] { "CategorieId" }, "CategorieId", typeof(Guid), "Title", typeof(string), "ParentCategorieId", typeof(Guid), "UpdateDatum", typeof(DateTime))
            {
            }

            public CategoriesRow FindByCategorieId(Guid categorieId)
            {
                // Returns null when no row has this key, rather than throwing.
                return FindByKey(categorieId);
            }

            public CategoriesRow NewCategoriesRow()
            {
                // The row comes back detached with every column DBNull, so its typed getters throw
                // until values are set through the indexer, such as row["Title"].
                return (CategoriesRow)NewRow();
            }

            public void AddCategoriesRow(CategoriesRow row)
            {
                // Adding a row whose CategorieId is DBNull or already present fails, because the
                // key column rejects null and must be unique.
                Rows.Add(row);
            }
        }

        public class CategoriesRow : TypedRow
        {
            internal CategoriesRow(DataRowBuilder rb) : base(rb) { }

            public Guid ParentCategorieId
            {
                get { return Get<Guid>("ParentCategorieId"); }
            }

            public string Title
            {
                get { return Get<string>("Title"); }
            }

            public Guid CategorieId
            {
                get { return Get<Guid>("CategorieId"); }
            }
        }
    }
}
