/*
 * Typed container for the Users table keyed by UserId, with LoginName, Password and AdressenId
 * columns, of which rows expose only UserId.
 */
using System;
using System.Data;

namespace Rallerel.Herkules.Dal.IHerkulesSys.DataSets
{
    /// <summary>
    /// Typisiertes DataSet mit der Tabelle Users.
    /// </summary>
    public class DataSetUsers : DataSet
    {
        public DataSetUsers()
        {
            DataSetName = "DataSetUsers";
            Tables.Add(new UsersDataTable());
        }

        public UsersDataTable Users
        {
            get { return (UsersDataTable)Tables["Users"]; }
        }

        public class UsersDataTable : TypedTable<UsersRow>
        {
            /// <summary>
            /// LoginName has no unique constraint; only UserId must be unique and non-null.
            /// </summary>
            public UsersDataTable()
                : base("Users", new string[] { "UserId" }, "UserId", typeof(Guid), "LoginName", typeof(string), "Password", typeof(string), "AdressenId", typeof(Guid), "UpdateDatum", typeof(DateTime))
            {
            }
        }

        public class UsersRow : TypedRow
        {
            internal UsersRow(DataRowBuilder rb) : base(rb) { }

            public Guid UserId
            {
                // A row already added to the table always has a UserId, so this getter can throw
                // only on a new, detached row.
                get { return Get<Guid>("UserId"); }
            }
        }
    }
}
