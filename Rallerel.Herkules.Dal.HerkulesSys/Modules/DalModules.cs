/*
 * Reads and writes modules and the links between branches and modules in SQL Server. Each method
 * looks up its SQL text by key in the "SqlCommandsModules" section through DalHerkulesSys.GetSQL,
 * binds its arguments as parameters and runs the command on the shared DalHerkulesSys.Connection.
 * That connection is opened just before execution and closed in a finally block. Writes use
 * ExecuteNonQuery, and reads fill a new DataSet through a SqlDataAdapter. Because every method
 * opens the same connection object, calls must not overlap: opening a connection that is already
 * open throws.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace Rallerel.Herkules.Dal.HerkulesSys.Modules
{
    /// <summary>
    /// Holds no state of its own; the connection and the SQL texts all come from DalHerkulesSys, so
    /// instances are interchangeable.
    /// </summary>
    public class DalModules : Rallerel.Herkules.Dal.IHerkulesSys.Modules.IDalModules
    {
        public DalModules()
        {
        }

        public void CreateModule(Guid moduleId, String title)
        {
            SqlCommand cmd = new SqlCommand(DalHerkulesSys.GetSQL("InsertModule", "SqlCommandsModules"), DalHerkulesSys.Connection);
            try
            {
                cmd.Parameters.AddWithValue("@ModuleId", moduleId);
                cmd.Parameters.AddWithValue("@Title", title);
                // The timestamp is taken from the local clock at call time, so it is local time,
                // not UTC.
                cmd.Parameters.AddWithValue("@UpdateDatum", DateTime.Now);

                // Open sits inside try, so finally closes the connection even when ExecuteNonQuery
                // throws; closing an already closed connection does nothing.
                DalHerkulesSys.Connection.Open();
                cmd.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        /// <summary>
        /// Adds one branch-to-module pair; both ids are passed as parameters to the stored insert
        /// text.
        /// </summary>
        public void CreateBranchesModuleLink(Guid branchId, Guid moduleId)
        {
            SqlCommand cmd = new SqlCommand(DalHerkulesSys.GetSQL("InsertBranchesModuleLink", "SqlCommandsModules"), DalHerkulesSys.Connection);
            try
            {
                cmd.Parameters.AddWithValue("@ModuleID", moduleId);
                cmd.Parameters.AddWithValue("@BranchId", branchId);

                DalHerkulesSys.Connection.Open();
                cmd.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        public void UpdateModule(Guid moduleId, String title)
        {
            SqlCommand cmd = new SqlCommand(DalHerkulesSys.GetSQL("UpdateModule", "SqlCommandsModules"), DalHerkulesSys.Connection);
            try
            {
                cmd.Parameters.AddWithValue("@ModuleID", moduleId);
                cmd.Parameters.AddWithValue("@Title", title);
                // Like CreateModule, the update refreshes the timestamp with the local time of
                // this call.
                cmd.Parameters.AddWithValue("@UpdateDatum", DateTime.Now);

                DalHerkulesSys.Connection.Open();
                cmd.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        public void DeleteModule(Guid moduleId)
        {
            SqlCommand cmd = new SqlCommand(DalHerkulesSys.GetSQL("DeleteModule", "SqlCommandsModules"), DalHerkulesSys.Connection);
            try
            {
                cmd.Parameters.AddWithValue("@ModuleID", moduleId);

                DalHerkulesSys.Connection.Open();
                cmd.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        /// <summary>
        /// Removes the single link identified by both ids together; the module itself is left to
        /// DeleteModule.
        /// </summary>
        public void DeleteBranchesModuleLink(Guid branchId, Guid moduleId)
        {
            SqlCommand cmd = new SqlCommand(DalHerkulesSys.GetSQL("DeleteBranchesModuleLink", "SqlCommandsModules"), DalHerkulesSys.Connection);
            try
            {
                cmd.Parameters.AddWithValue("@ModuleID", moduleId);
                cmd.Parameters.AddWithValue("@BranchId", branchId);

                DalHerkulesSys.Connection.Open();
                cmd.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        public System.Data.DataSet GetModuleById(Guid moduleId)
        {
            DataSet ds = new DataSet();

            string strSql = DalHerkulesSys.GetSQL("GetModules", "SqlCommandsModules");
            try
            {
                // The stored text holds the tokens #fieldlist# and #whereclause#, filled by plain
                // string replacement. Only fixed text is spliced in, while the id travels as a
                // parameter. For example, "SELECT #fieldlist# FROM t #whereclause#" becomes
                // "SELECT * FROM t WHERE ModuleID = @ModuleID".
                strSql = strSql.Replace("#fieldlist#", "*");
                strSql = strSql.Replace("#whereclause#", "WHERE ModuleID = @ModuleID");

                SqlCommand cmd = new SqlCommand(strSql, DalHerkulesSys.Connection);
                cmd.Parameters.AddWithValue("@ModuleID", moduleId);

                SqlDataAdapter dap = new SqlDataAdapter(cmd);
                // AddWithKey makes Fill copy the primary key into the DataTable, so callers can
                // look rows up with Rows.Find.
                dap.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                DalHerkulesSys.Connection.Open();
                // Because the connection is already open, Fill leaves it open afterwards, which is
                // why finally must close it.
                dap.Fill(ds);
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
            // When no module matches, the returned DataSet still holds the table, but with no
            // rows.
            return ds;
        }

        public System.Data.DataSet GetModules()
        {
            DataSet ds = new DataSet();

            string strSql = DalHerkulesSys.GetSQL("GetModules", "SqlCommandsModules");
            try
            {
                strSql = strSql.Replace("#fieldlist#", "*");
                // Replacing the token with nothing drops the filter, so every module is returned.
                strSql = strSql.Replace("#whereclause#", "");

                SqlCommand cmd = new SqlCommand(strSql, DalHerkulesSys.Connection);

                SqlDataAdapter dap = new SqlDataAdapter(cmd);
                dap.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                DalHerkulesSys.Connection.Open();
                dap.Fill(ds);
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
            return ds;
        }

        public System.Data.DataSet GetModulesByBranchId(Guid branchId)
        {
            DataSet ds = new DataSet();

            string strSql = DalHerkulesSys.GetSQL("GetModulesByBranchId", "SqlCommandsModules");
            try
            {
                // Only the field list is substituted here. The branch filter must already be part
                // of the stored text and use @BranchId.
                strSql = strSql.Replace("#fieldlist#", "*");

                SqlCommand cmd = new SqlCommand(strSql, DalHerkulesSys.Connection);
                cmd.Parameters.AddWithValue("@BranchId", branchId);

                SqlDataAdapter dap = new SqlDataAdapter(cmd);
                dap.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                DalHerkulesSys.Connection.Open();
                dap.Fill(ds);
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
            return ds;
        }
    }
}
