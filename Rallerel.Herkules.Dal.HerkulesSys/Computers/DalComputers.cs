/*
 * Each method here runs one SQL statement against the Computer data through the shared static
 * DalHerkulesSys.Connection, using command text that DalHerkulesSys.GetSQL looks up by name in the
 * "SqlCommandsComputers" group. The write methods bind Guid, title, branch and timestamp
 * parameters and call ExecuteNonQuery. The read methods share a "GetComputers" template whose
 * #fieldlist# and #whereclause# placeholders they fill differently, then load rows into the typed
 * Computers table. Every method opens the connection just before it executes and closes it in a
 * finally block, so the connection must be closed when a call starts and is closed again when it
 * ends.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Rallerel.Herkules.Dal.HerkulesSys.Computers
{
    /// <summary>
    /// Summary description for DalComputers
    /// </summary>
    public class DalComputers : Rallerel.Herkules.Dal.IHerkulesSys.Computers.IDalComputers
    {
        #region Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="DalComputers"/> class.
        /// </summary>
        public DalComputers() { }

        /// <summary>
        /// Creates the computer.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="branchId">The branch id.</param>
        /// <returns></returns>
        public Guid CreateComputer(string title, Guid branchId)
        {
            // The command is built before the try block, so a failure in GetSQL or the constructor
            // leaves the connection untouched and the finally block never runs.
            SqlCommand cmd = new SqlCommand(DalHerkulesSys.GetSQL("InsertComputer", "SqlCommandsComputers"), DalHerkulesSys.Connection);
            // The key is generated here rather than by the database, so the caller gets the new id
            // back without a second query; the same value is bound to @ComputerId and returned.
            Guid computerId = Guid.NewGuid();

            try
            {
                cmd.Parameters.AddWithValue("@ComputerId", computerId);
                cmd.Parameters.AddWithValue("@Title", title);
                cmd.Parameters.AddWithValue("@BranchId", branchId);
                // DateTime.Now is local machine time, so rows written from machines in different
                // time zones carry timestamps that are not comparable.
                cmd.Parameters.AddWithValue("@UpdateDatum", DateTime.Now);

                // Opening a SqlConnection that is already open throws InvalidOperationException,
                // so this relies on every other caller of the shared connection having closed it
                // first.
                DalHerkulesSys.Connection.Open();

                cmd.ExecuteNonQuery();

            }
            finally
            {
                // Close on a SqlConnection that never opened does nothing, so this is harmless
                // when Open or an earlier line threw.
                DalHerkulesSys.Connection.Close();
            }

            return computerId;

        }
        /// <summary>
        /// Updates the computer.
        /// </summary>
        /// <param name="computerId">The computer id.</param>
        /// <param name="title">The title.</param>
        /// <param name="branchId">The branch id.</param>
        public void UpdateComputer(Guid computerId, string title, Guid branchId)
        {
            // Binds the same parameter names as CreateComputer; which row is changed depends only
            // on the @ComputerId match inside the looked-up statement.
            SqlCommand cmd = new SqlCommand(DalHerkulesSys.GetSQL("UpdateComputer", "SqlCommandsComputers"), DalHerkulesSys.Connection);
            try
            {
                cmd.Parameters.AddWithValue("@ComputerId", computerId);
                cmd.Parameters.AddWithValue("@Title", title);
                cmd.Parameters.AddWithValue("@BranchId", branchId);
                // The timestamp is refreshed on every update, whether or not title or branch
                // actually changed.
                cmd.Parameters.AddWithValue("@UpdateDatum", DateTime.Now);

                DalHerkulesSys.Connection.Open();

                cmd.ExecuteNonQuery();

            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

        }
        /// <summary>
        /// Deletes the computer.
        /// </summary>
        /// <param name="computerId">The computer id.</param>
        public void DeleteComputer(Guid computerId)
        {
            // Only @ComputerId is bound, so the looked-up "DeleteComputer" statement must need no
            // other parameters.
            SqlCommand cmd = new SqlCommand(DalHerkulesSys.GetSQL("DeleteComputer", "SqlCommandsComputers"), DalHerkulesSys.Connection);

            try
            {
                cmd.Parameters.AddWithValue("@ComputerId", computerId);
                DalHerkulesSys.Connection.Open();

                cmd.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

        }
        /// <summary>
        /// Gets the computers by branch id.
        /// </summary>
        /// <param name="branchId">The branch id.</param>
        /// <returns></returns>
        public Rallerel.Herkules.Dal.IHerkulesSys.DataSets.DataSetComputers GetComputersByBranchId(Guid branchId)
        {
            Rallerel.Herkules.Dal.IHerkulesSys.DataSets.DataSetComputers ds = new Rallerel.Herkules.Dal.IHerkulesSys.DataSets.DataSetComputers();
            // All three read methods start from the same "GetComputers" template and differ only
            // in the where clause they substitute.
            string SQL = DalHerkulesSys.GetSQL("GetComputers", "SqlCommandsComputers");

            try
            {
                // Replacing #fieldlist# with * selects every column, which lets Fill map whatever
                // columns the table currently has onto the typed table.
                SQL = SQL.Replace("#fieldlist#", "*");
                // The filter value is still passed as a parameter; only the fixed clause text is
                // spliced into the SQL. If GetSQL returns null, Replace throws here and the
                // finally block still closes the connection.
                SQL = SQL.Replace("#whereclause#", "WHERE BranchId = @BranchId");

                SqlCommand cmd = new SqlCommand(SQL, DalHerkulesSys.Connection);
                cmd.Parameters.AddWithValue("@BranchId", branchId);

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                // AddWithKey brings in primary key information and adds any columns that are
                // missing from the typed table, so the returned rows can be looked up by key.
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                DalHerkulesSys.Connection.Open();
                // Fill appends to ds.Computers; since ds is new on every call, an unknown branch
                // id just returns an empty table.
                da.Fill(ds.Computers);
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return ds;
        }

        /// <summary>
        /// Gets the computer by id.
        /// </summary>
        /// <param name="computerId">The computer id.</param>
        /// <returns></returns>
        public Rallerel.Herkules.Dal.IHerkulesSys.DataSets.DataSetComputers GetComputerById(Guid computerId)
        {
            Rallerel.Herkules.Dal.IHerkulesSys.DataSets.DataSetComputers ds = new Rallerel.Herkules.Dal.IHerkulesSys.DataSets.DataSetComputers();
            string SQL = DalHerkulesSys.GetSQL("GetComputers", "SqlCommandsComputers");

            try
            {
                SQL = SQL.Replace("#fieldlist#", "*");
                // Filtering on the primary key gives at most one row; callers get an empty
                // Computers table, not null, when the id does not exist.
                SQL = SQL.Replace("#whereclause#", "WHERE ComputerId = @ComputerId");

                SqlCommand cmd = new SqlCommand(SQL, DalHerkulesSys.Connection);
                cmd.Parameters.AddWithValue("@ComputerId", computerId);

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                DalHerkulesSys.Connection.Open();
                da.Fill(ds.Computers);
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return ds;
        }

        /// <summary>
        /// Gets the computers.
        /// </summary>
        /// <returns></returns>
        public Rallerel.Herkules.Dal.IHerkulesSys.DataSets.DataSetComputers GetComputers()
        {
            Rallerel.Herkules.Dal.IHerkulesSys.DataSets.DataSetComputers ds = new Rallerel.Herkules.Dal.IHerkulesSys.DataSets.DataSetComputers();
            string SQL = DalHerkulesSys.GetSQL("GetComputers", "SqlCommandsComputers");

            try
            {
                SQL = SQL.Replace("#fieldlist#", "*");
                // An empty where clause makes this an unfiltered read of all computers across
                // every branch.
                SQL = SQL.Replace("#whereclause#", "");

                SqlCommand cmd = new SqlCommand(SQL, DalHerkulesSys.Connection);

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                DalHerkulesSys.Connection.Open();
                da.Fill(ds.Computers);
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return ds;
        }

        #endregion
    }
}
