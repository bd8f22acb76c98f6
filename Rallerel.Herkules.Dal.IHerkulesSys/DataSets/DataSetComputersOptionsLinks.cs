/*
 * Typed container for option values stored per computer: each row joins a ComputerId and an
 * OptionId, together the composite primary key, to one DataValue string.
 */
using System;
using System.Data;

namespace Rallerel.Herkules.Dal.IHerkulesSys.DataSets
{
    /// <summary>
    /// Typisiertes DataSet mit der Tabelle ComputersOptionsLinks.
    /// </summary>
    public class DataSetComputersOptionsLinks : DataSet
    {
        public DataSetComputersOptionsLinks()
        {
            DataSetName = "DataSetComputersOptionsLinks";
            Tables.Add(new ComputersOptionsLinksDataTable());
        }

        public ComputersOptionsLinksDataTable ComputersOptionsLinks
        {
            get { return (ComputersOptionsLinksDataTable)Tables["ComputersOptionsLinks"]; }
        }

        public class ComputersOptionsLinksDataTable : TypedTable<ComputersOptionsLinksRow>
        {
            /// <summary>
            /// The same OptionId may appear for many computers; only the pair must be unique, and
            /// both key columns reject DBNull.
            /// </summary>
            public ComputersOptionsLinksDataTable()
                : base("ComputersOptionsLinks", new string[] { "ComputerId", "OptionId" }, "ComputerId", typeof(Guid), "OptionId", typeof(Guid), "DataValue", typeof(string), "UpdateDatum", typeof(DateTime))
            {
            }
        }

        public class ComputersOptionsLinksRow : TypedRow
        {
            internal ComputersOptionsLinksRow(DataRowBuilder rb) : base(rb) { }

            public Guid OptionId
            {
                get { return Get<Guid>("OptionId"); }
            }

            public string DataValue
            {
                // Only a DBNull value makes this getter throw; an empty string is returned as it
                // is.
                get { return Get<string>("DataValue"); }
            }
        }
    }
}
