/*
 * Typed container for option values stored per user, keyed by the UserId and OptionId pair, with
 * one DataValue string each.
 */
using System;
using System.Data;

namespace Rallerel.Herkules.Dal.IHerkulesSys.DataSets
{
    /// <summary>
    /// Typisiertes DataSet mit der Tabelle UsersOptionsLinks.
    /// </summary>
    public class DataSetUsersOptionsLinks : DataSet
    {
        public DataSetUsersOptionsLinks()
        {
            DataSetName = "DataSetUsersOptionsLinks";
            Tables.Add(new UsersOptionsLinksDataTable());
        }

        public UsersOptionsLinksDataTable UsersOptionsLinks
        {
            get { return (UsersOptionsLinksDataTable)Tables["UsersOptionsLinks"]; }
        }

        public class UsersOptionsLinksDataTable : TypedTable<UsersOptionsLinksRow>
        {
            /// <summary>
            /// Same shape as the computer and terminal link tables, with UserId as the first key
            /// column.
            /// </summary>
            public UsersOptionsLinksDataTable()
                : base("UsersOptionsLinks", new string[] { "UserId", "OptionId" }, "UserId", typeof(Guid), "OptionId", typeof(Guid), "DataValue", typeof(string), "UpdateDatum", typeof(DateTime))
            {
            }
        }

        public class UsersOptionsLinksRow : TypedRow
        {
            /// <summary>
            /// Values are read through the indexer, so a DBNull DataValue comes back as DBNull
            /// rather than raising StrongTypingException.
            /// </summary>
            internal UsersOptionsLinksRow(DataRowBuilder rb) : base(rb) { }
        }
    }
}
