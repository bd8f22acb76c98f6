/*
 * Typed container for per-branch option values: each BranchesGlobalOptions row stores one
 * DataValue string for a branch and option pair, and that pair is the composite primary key.
 */
using System;
using System.Data;

namespace Rallerel.Herkules.Dal.IHerkulesSys.DataSets
{
    /// <summary>
    /// Typisiertes DataSet mit der Tabelle BranchesGlobalOptions.
    /// </summary>
    public class DataSetBranchesGlobalOptions : DataSet
    {
        public DataSetBranchesGlobalOptions()
        {
            DataSetName = "DataSetBranchesGlobalOptions";
            Tables.Add(new BranchesGlobalOptionsDataTable());
        }

        public BranchesGlobalOptionsDataTable BranchesGlobalOptions
        {
            get { return (BranchesGlobalOptionsDataTable)Tables["BranchesGlobalOptions"]; }
        }

        public class BranchesGlobalOptionsDataTable : TypedTable<BranchesGlobalOptionsRow>
        {
            /// <summary>
            /// Key order is BranchId then OptionId; a branch may hold many options, but adding a
            /// second row with the same pair breaks the unique key constraint.
            /// </summary>
            public BranchesGlobalOptionsDataTable()
                : base("BranchesGlobalOptions", new string[] { "BranchId", "OptionId" }, "BranchId", typeof(Guid), "OptionId", typeof(Guid), "DataValue", typeof(string), "UpdateDatum", typeof(DateTime))
            {
            }
        }

        public class BranchesGlobalOptionsRow : TypedRow
        {
            /// <summary>
            /// Internal because only TypedTable.NewRowFromBuilder creates rows, and it reaches this
            /// constructor by reflection.
            /// </summary>
            internal BranchesGlobalOptionsRow(DataRowBuilder rb) : base(rb) { }

            public Guid OptionId
            {
                get { return Get<Guid>("OptionId"); }
            }

            public string DataValue
            {
                get { return Get<string>("DataValue"); }
            }
        }
    }
}
