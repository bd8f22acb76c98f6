/*
 * Typed container for option values stored per terminal, keyed by the TerminalId and OptionId
 * pair, with one DataValue string each.
 */
using System;
using System.Data;

namespace Rallerel.Herkules.Dal.IHerkulesSys.DataSets
{
    /// <summary>
    /// Typisiertes DataSet mit der Tabelle TerminalsOptionsLinks.
    /// </summary>
    public class DataSetTerminalsOptionsLinks : DataSet
    {
        public DataSetTerminalsOptionsLinks()
        {
            DataSetName = "DataSetTerminalsOptionsLinks";
            Tables.Add(new TerminalsOptionsLinksDataTable());
        }

        public TerminalsOptionsLinksDataTable TerminalsOptionsLinks
        {
            get { return (TerminalsOptionsLinksDataTable)Tables["TerminalsOptionsLinks"]; }
        }

        public class TerminalsOptionsLinksDataTable : TypedTable<TerminalsOptionsLinksRow>
        {
            public TerminalsOptionsLinksDataTable()
                : base("TerminalsOptionsLinks", new string[] { "TerminalId", "OptionId" }, "TerminalId", typeof(Guid), "OptionId", typeof(Guid), "DataValue", typeof(string), "UpdateDatum", typeof(DateTime))
            {
            }
        }

        public class TerminalsOptionsLinksRow : TypedRow
        {
            /// <summary>
            /// No typed getters exist on this row, so values are read through the DataRow indexer,
            /// for example row["DataValue"], which returns DBNull instead of throwing.
            /// </summary>
            internal TerminalsOptionsLinksRow(DataRowBuilder rb) : base(rb) { }
        }
    }
}
