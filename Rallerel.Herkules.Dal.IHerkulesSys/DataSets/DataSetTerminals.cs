/*
 * Typed container for the Terminals table: rows keyed by TerminalId carry a Title, an int
 * TerminalNr and a BranchId, but expose only TerminalId and Title as typed properties.
 */
using System;
using System.Data;

namespace Rallerel.Herkules.Dal.IHerkulesSys.DataSets
{
    /// <summary>
    /// Typisiertes DataSet mit der Tabelle Terminals.
    /// </summary>
    public class DataSetTerminals : DataSet
    {
        public DataSetTerminals()
        {
            DataSetName = "DataSetTerminals";
            Tables.Add(new TerminalsDataTable());
        }

        public TerminalsDataTable Terminals
        {
            get { return (TerminalsDataTable)Tables["Terminals"]; }
        }

        public class TerminalsDataTable : TypedTable<TerminalsRow>
        {
            /// <summary>
            /// TerminalNr is the only int column in these sets; read through the indexer it comes
            /// back as a boxed int, or as DBNull when unset.
            /// </summary>
            public TerminalsDataTable()
                : base("Terminals", new string[] { "TerminalId" }, "TerminalId", typeof(Guid), "Title", typeof(string), "TerminalNr", typeof(int), "BranchId", typeof(Guid), "UpdateDatum", typeof(DateTime))
            {
            }
        }

        public class TerminalsRow : TypedRow
        {
            internal TerminalsRow(DataRowBuilder rb) : base(rb) { }

            public Guid TerminalId
            {
                get { return Get<Guid>("TerminalId"); }
            }

            public string Title
            {
                get { return Get<string>("Title"); }
            }
        }
    }
}
