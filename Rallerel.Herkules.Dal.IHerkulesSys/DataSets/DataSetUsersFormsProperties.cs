/*
 * Typed container holding one DataStream string per pair of user and FormPropertiesId, which is
 * the composite primary key, plus an UpdateDatum.
 */
using System;
using System.Data;

namespace Rallerel.Herkules.Dal.IHerkulesSys.DataSets
{
    /// <summary>
    /// Typisiertes DataSet mit der Tabelle UsersFormsProperties.
    /// </summary>
    public class DataSetUsersFormsProperties : DataSet
    {
        public DataSetUsersFormsProperties()
        {
            DataSetName = "DataSetUsersFormsProperties";
            Tables.Add(new UsersFormsPropertiesDataTable());
        }

        public UsersFormsPropertiesDataTable UsersFormsProperties
        {
            get { return (UsersFormsPropertiesDataTable)Tables["UsersFormsProperties"]; }
        }

        public class UsersFormsPropertiesDataTable : TypedTable<UsersFormsPropertiesRow>
        {
            /// <summary>
            /// Key order is UserId then FormPropertiesId, so Rows.Find takes the two values in that
            /// order.
            /// </summary>
            public UsersFormsPropertiesDataTable()
                : base("UsersFormsProperties", new string[] { "UserId", "FormPropertiesId" }, "UserId", typeof(Guid), "FormPropertiesId", typeof(Guid), "DataStream", typeof(string), "UpdateDatum", typeof(DateTime))
            {
            }
        }

        public class UsersFormsPropertiesRow : TypedRow
        {
            /// <summary>
            /// The row has no typed getters; DataStream and the key columns are read through the
            /// DataRow indexer.
            /// </summary>
            internal UsersFormsPropertiesRow(DataRowBuilder rb) : base(rb) { }
        }
    }
}
