/*
 * Typed container for the Computers table, one row per ComputerId with a Title and a BranchId;
 * rows expose only Title and ComputerId, and the other columns stay reachable through the row
 * indexer.
 */
using System;
using System.Data;

namespace Rallerel.Herkules.Dal.IHerkulesSys.DataSets
{
    /// <summary>
    /// Typisiertes DataSet mit der Tabelle Computers.
    /// </summary>
    public class DataSetComputers : DataSet
    {
        public DataSetComputers()
        {
            DataSetName = "DataSetComputers";
            Tables.Add(new ComputersDataTable());
        }

        public ComputersDataTable Computers
        {
            get { return (ComputersDataTable)Tables["Computers"]; }
        }

        public class ComputersDataTable : TypedTable<ComputersRow>
        {
            /// <summary>
            /// Columns are given as name and type pairs, and UpdateDatum is a DateTime column, as
            /// in every table of these sets.
            /// </summary>
            public ComputersDataTable()
                : base("Computers", new string[] { "ComputerId" }, "ComputerId", typeof(Guid), "Title", typeof(string), "BranchId", typeof(Guid), "UpdateDatum", typeof(DateTime))
            {
            }
        }

        public class ComputersRow : TypedRow
        {
            internal ComputersRow(DataRowBuilder rb) : base(rb) { }

            public string Title
            {
                get { return Get<string>("Title"); }
            }

            public Guid ComputerId
            {
                get { return Get<Guid>("ComputerId"); }
            }
        }
    }
}
