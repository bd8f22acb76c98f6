/*
 * Reads and writes rows of the Terminal table through the shared static DalHerkulesSys.Connection,
 * using command text that DalHerkulesSys.GetSQL returns from the "SqlCommandsTerminals" group. The
 * readers all fill one "GetTerminals" template, putting * for the field list and their own filter
 * for the where clause, and load the typed Terminals table. The write methods bind parameters and
 * run ExecuteNonQuery. Each call opens the connection right before it executes and closes it in
 * finally, so the connection has to be closed whenever a method is entered.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Rallerel.Herkules.Dal.HerkulesSys.Terminals
{
    /// <summary>
    /// Schnittstelle zu den Kassenterminals
    /// </summary>
    public class DalTerminals : Rallerel.Herkules.Dal.IHerkulesSys.Terminals.IDalTerminals
    {
        #region Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="DalTerminals"/> class.
        /// </summary>
        public DalTerminals()
        {
        }

        /// <summary>
        /// Gibt die Datenbankzeilen der Tabelle Terminal zurück
        /// </summary>
        /// <returns></returns>
        public Rallerel.Herkules.Dal.IHerkulesSys.DataSets.DataSetTerminals GetTerminals()
        {
            Rallerel.Herkules.Dal.IHerkulesSys.DataSets.DataSetTerminals ds = new Rallerel.Herkules.Dal.IHerkulesSys.DataSets.DataSetTerminals();
            string SQL = DalHerkulesSys.GetSQL("GetTerminals", "SqlCommandsTerminals");

            try
            {
                // The #fieldlist# and #whereclause# placeholders are filled by text replacement;
                // an empty where clause makes this return every terminal of every branch.
                SQL = SQL.Replace("#fieldlist#", "*");
                SQL = SQL.Replace("#whereclause#", "");

                SqlCommand cmd = new SqlCommand(SQL, DalHerkulesSys.Connection);

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                // AddWithKey brings in the table's primary key so the returned rows can be found
                // by key in the DataSet.
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                // SqlConnection.Open throws if the connection is already open, so an open
                // connection left behind elsewhere makes this call fail.
                DalHerkulesSys.Connection.Open();
                da.Fill(ds.Terminals);
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return ds;
        }

        /// <summary>
        /// Liefert ein Kassenterminal über seine Nummer
        /// </summary>
        /// <param name="terminalNr">The terminal nr.</param>
        /// <param name="branchId">The branch id.</param>
        /// <returns></returns>
        public Rallerel.Herkules.Dal.IHerkulesSys.DataSets.DataSetTerminals GetTerminalByNr(int terminalNr, Guid branchId)
        {
            Rallerel.Herkules.Dal.IHerkulesSys.DataSets.DataSetTerminals ds = new Rallerel.Herkules.Dal.IHerkulesSys.DataSets.DataSetTerminals();

            string SQL = DalHerkulesSys.GetSQL("GetTerminals", "SqlCommandsTerminals");

            try
            {
                SQL = SQL.Replace("#fieldlist#", "*");
                // Both values must match, so a terminal number is only looked up within one
                // branch; the same number in another branch is not returned, and no match gives an
                // empty table.
                SQL = SQL.Replace("#whereclause#", "WHERE TerminalNr = @TerminalNr AND BranchId = @BranchId");
                
                SqlCommand cmd = new SqlCommand(SQL, DalHerkulesSys.Connection);
                cmd.Parameters.AddWithValue("@TerminalNr", terminalNr);
                cmd.Parameters.AddWithValue("@BranchId", branchId);                

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                DalHerkulesSys.Connection.Open();
                da.Fill(ds.Terminals);
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return ds;
        }

        /// <summary>
        /// löscht ein Terminal aus der Datenbank
        /// </summary>
        /// <param name="terminalId">The terminal id.</param>
        public void DeleteTerminal(Guid terminalId)
        {
            // The command is created before the try block, so if GetSQL fails the connection is
            // never opened.
            SqlCommand cmd = new SqlCommand(DalHerkulesSys.GetSQL("DeleteTerminal", "SqlCommandsTerminals"), DalHerkulesSys.Connection);

            try
            {
                cmd.Parameters.AddWithValue("@TerminalId", terminalId);
                DalHerkulesSys.Connection.Open();

                // The number of affected rows is ignored, so deleting an id that does not exist
                // completes without error.
                cmd.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

        }
        /// <summary>
        /// Liest ein Terminal über den Primärschlüssel.
        /// </summary>
        /// <param name="terminalId">The terminal id.</param>
        /// <returns></returns>
        public Rallerel.Herkules.Dal.IHerkulesSys.DataSets.DataSetTerminals GetTerminalById(Guid terminalId)
        {
            Rallerel.Herkules.Dal.IHerkulesSys.DataSets.DataSetTerminals ds = new Rallerel.Herkules.Dal.IHerkulesSys.DataSets.DataSetTerminals();
            string SQL = DalHerkulesSys.GetSQL("GetTerminals", "SqlCommandsTerminals");
            
            try
            {
                SQL = SQL.Replace("#fieldlist#", "*");
                // Filtering on the primary key gives at most one row; a missing id returns an
                // empty Terminals table rather than null.
                SQL = SQL.Replace("#whereclause#", "WHERE TerminalId = @TerminalId");

                SqlCommand cmd = new SqlCommand(SQL, DalHerkulesSys.Connection);
                cmd.Parameters.AddWithValue("@TerminalId", terminalId);

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                DalHerkulesSys.Connection.Open();
                da.Fill(ds.Terminals);
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return ds;
        }

        /// <summary>
        /// Aktualisiert die Datenbank nach der Änderung eines Terminals
        /// </summary>
        /// <param name="terminalId">The terminal id.</param>
        /// <param name="title">The title.</param>
        /// <param name="terminalNr">The terminal nr.</param>
        /// <param name="branchId">The branch id.</param>
        public void UpdateTerminal(Guid terminalId, string title, int terminalNr, Guid branchId)
        {
            SqlCommand cmd = new SqlCommand(DalHerkulesSys.GetSQL("UpdateTerminal", "SqlCommandsTerminals"), DalHerkulesSys.Connection);
            try
            {
                cmd.Parameters.AddWithValue("@TerminalId", terminalId);
                cmd.Parameters.AddWithValue("@Title", title);
                cmd.Parameters.AddWithValue("@TerminalNr", terminalNr);
                cmd.Parameters.AddWithValue("@BranchId", branchId);
                // DateTime.Now stamps each update with local machine time, whether or not any
                // value changed.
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
        /// Gets all Terminals assigned to a branch.
        /// </summary>
        /// <param name="BranchId">The branch id.</param>
        /// <returns></returns>
        public Rallerel.Herkules.Dal.IHerkulesSys.DataSets.DataSetTerminals GetTerminalsByBranchId(Guid BranchId)
        {
            Rallerel.Herkules.Dal.IHerkulesSys.DataSets.DataSetTerminals ds = new Rallerel.Herkules.Dal.IHerkulesSys.DataSets.DataSetTerminals();
            string SQL = DalHerkulesSys.GetSQL("GetTerminals", "SqlCommandsTerminals");

            try
            {
                SQL = SQL.Replace("#fieldlist#", "*");
                // The branch filter is bound as a parameter; only the fixed clause text is spliced
                // into the template.
                SQL = SQL.Replace("#whereclause#", "WHERE BranchId = @BranchId");

                SqlCommand cmd = new SqlCommand(SQL, DalHerkulesSys.Connection);
                cmd.Parameters.AddWithValue("@BranchId", BranchId);

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                DalHerkulesSys.Connection.Open();
                da.Fill(ds.Terminals);
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return ds;
        }

        /// <summary>
        /// Creates a new Terminal row in the database.
        /// </summary>
        /// <param name="Title">The title.</param>
        /// <param name="TerminalNr">The terminal nr.</param>
        /// <param name="BranchId">The branch id.</param>
        /// <returns></returns>
        public Guid CreateTerminal(string Title, int TerminalNr, Guid BranchId)
        {
            SqlCommand cmd = new SqlCommand(DalHerkulesSys.GetSQL("InsertTerminal", "SqlCommandsTerminals"), DalHerkulesSys.Connection);
            // The id is created here rather than in the database, so the caller gets the new key
            // back without another query; the same value is bound and returned.
            Guid terminalId = Guid.NewGuid();

            try
            {
                cmd.Parameters.AddWithValue("@TerminalId", terminalId);
                cmd.Parameters.AddWithValue("@TerminalNr", TerminalNr);
                cmd.Parameters.AddWithValue("@Title", Title);
                cmd.Parameters.AddWithValue("@BranchId", BranchId);
                // The new row gets the current local time as its UpdateDatum.
                cmd.Parameters.AddWithValue("@UpdateDatum", DateTime.Now);

                DalHerkulesSys.Connection.Open();

                cmd.ExecuteNonQuery();

            }
            finally
            {
                // Closing in finally returns the shared connection to the closed state even if
                // ExecuteNonQuery throws, which the next call's Open relies on.
                DalHerkulesSys.Connection.Close();
            }

            // Returned only after the insert succeeded; if it throws, the exception reaches the
            // caller and no id is returned.
            return terminalId;
        }

        #endregion
    }
}
