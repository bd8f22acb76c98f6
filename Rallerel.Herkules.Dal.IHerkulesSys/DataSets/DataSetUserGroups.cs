/*
 * Typed container for user groups keyed by UserGroupId, each with a Title, a BranchId and a
 * ParentGroupId; rows expose only UserGroupId as a typed property.
 */
using System;
using System.Data;

namespace Rallerel.Herkules.Dal.IHerkulesSys.DataSets
{
    /// <summary>
    /// Typisiertes DataSet mit der Tabelle UserGroups.
    /// </summary>
    public class DataSetUserGroups : DataSet
    {
        public DataSetUserGroups()
        {
            DataSetName = "DataSetUserGroups";
            Tables.Add(new UserGroupsDataTable());
        }

        public UserGroupsDataTable UserGroups
        {
            get { return (UserGroupsDataTable)Tables["UserGroups"]; }
        }

        public class UserGroupsDataTable : TypedTable<UserGroupsRow>
        {
            /// <summary>
            /// ParentGroupId is an ordinary Guid column with no relation defined, so nothing here
            /// checks that it names an existing group.
            /// </summary>
            public UserGroupsDataTable()
                : base("UserGroups", new string[] { "UserGroupId" }, "UserGroupId", typeof(Guid), "Title", typeof(string), "BranchId", typeof(Guid), "ParentGroupId", typeof(Guid), "UpdateDatum", typeof(DateTime))
            {
            }
        }

        public class UserGroupsRow : TypedRow
        {
            internal UserGroupsRow(DataRowBuilder rb) : base(rb) { }

            public Guid UserGroupId
            {
                get { return Get<Guid>("UserGroupId"); }
            }
        }
    }
}
