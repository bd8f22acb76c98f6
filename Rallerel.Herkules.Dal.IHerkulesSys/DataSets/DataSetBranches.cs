/*
 * Typed ADO.NET container holding one Branches table keyed by BranchId; TypedTable builds the
 * columns and key, and BranchesRow reads values through TypedRow.Get, which throws on DBNull.
 */
using System;
using System.Data;

namespace Rallerel.Herkules.Dal.IHerkulesSys.DataSets
{
    /// <summary>
    /// Typisiertes DataSet mit der Tabelle Branches.
    /// </summary>
    public class DataSetBranches : DataSet
    {
        public DataSetBranches()
        {
            DataSetName = "DataSetBranches";
            Tables.Add(new BranchesDataTable());
        }

        public BranchesDataTable Branches
        {
            // The lookup name must match the table name passed to the base constructor; the cast
            // holds because the constructor added exactly this table type.
            get { return (BranchesDataTable)Tables["Branches"]; }
        }

        public class BranchesDataTable : TypedTable<BranchesRow>
        {
            public BranchesDataTable()
                : base("Branches", new string[] { "BranchId" }, "BranchId", typeof(Guid), "Title", typeof(string), "AktuelleFiliale", typeof(bool), "UpdateDatum", typeof(DateTime))
            {
            }
        }

        public class BranchesRow : TypedRow
        {
            internal BranchesRow(DataRowBuilder rb) : base(rb) { }

            public bool AktuelleFiliale
            {
                get { return Get<bool>("AktuelleFiliale"); }
            }

            public Guid BranchId
            {
                get { return Get<Guid>("BranchId"); }
            }

            public string Title
            {
                get { return Get<string>("Title"); }
            }
        }
    }
}
