/*
 * Reads and writes category rows in SQL Server and returns reads as a typed DataSetCategories.
 * Each public data method gets its statement text from DalHerkulesSys.GetSQL under the
 * SqlCommandsCategories group, binds parameters and runs the statement on the shared
 * DalHerkulesSys.Connection. That connection is opened just before execution and closed in a
 * finally block. Reads built on the GetCategories statement fill its placeholders with a field
 * list and an optional WHERE clause. The private helpers merge a category set with all of its
 * ancestors: AppendCategorieRow and AppendParentCategories call each other and fetch each missing
 * parent by id.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Rallerel.Herkules.Dal.IHerkulesSys.Categories;
using Rallerel.Herkules.Dal.IHerkulesSys.DataSets;

namespace Rallerel.Herkules.Dal.HerkulesSys.Catagories
{
	/// <summary>
	/// Each method opens and closes the shared static connection itself, so calls must not overlap
	/// or nest while it is open.
	/// </summary>
	public class DalCategories : IDalCategories
	{
		/// <summary>
		/// Holds no instance state; the only shared state is the static connection on
		/// DalHerkulesSys, so separate instances still use that same connection.
		/// </summary>
		public DalCategories(){}
		#region IDalCategories Member

		/// <summary>
		/// Binds all four parameters of the InsertCategorie statement, so both overloads can share
		/// one statement text. If the insert fails, the exception propagates after finally has
		/// closed the connection.
		/// </summary>
		public Guid CreateCategorie(string title, Guid categorieId)
		{
			// Inserts a top-level category; the parent is stored as NULL.
			SqlCommand cmd = new SqlCommand(DalHerkulesSys.GetSQL("InsertCategorie", "SqlCommandsCategories"), DalHerkulesSys.Connection);
            // Open is inside the try, so a failing Open still reaches the Close in finally.
            // Closing a SqlConnection that never opened raises no error.
            try
            {
                cmd.Parameters.AddWithValue("@CategorieId", categorieId);
                cmd.Parameters.AddWithValue("@Title",title);
                cmd.Parameters.AddWithValue("@ParentCategorieId", DBNull.Value);
                // The timestamp comes from the local clock (DateTime.Now), not UTC, and is set
                // again on every insert or update.
                cmd.Parameters.AddWithValue("@UpdateDatum", DateTime.Now);

                DalHerkulesSys.Connection.Open();
                cmd.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            // The caller supplies the key, so the returned id is the same as the argument.
            return categorieId;
		}

        /// <summary>
        /// Child overload. It differs from the one above only in binding a real parent id, and
        /// nothing here checks that the parent row exists.
        /// </summary>
        public Guid CreateCategorie(string title, Guid categorieId, Guid parentCategorieId)
        {
            SqlCommand cmd = new SqlCommand(DalHerkulesSys.GetSQL("InsertCategorie", "SqlCommandsCategories"), DalHerkulesSys.Connection);
            try
            {
                cmd.Parameters.AddWithValue("@CategorieId", categorieId);
                cmd.Parameters.AddWithValue("@Title", title);
                cmd.Parameters.AddWithValue("@ParentCategorieId", parentCategorieId);
                cmd.Parameters.AddWithValue("@UpdateDatum", DateTime.Now);

                DalHerkulesSys.Connection.Open();
                cmd.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return categorieId;
        }

        /// <summary>
        /// This overload also resets the parent to NULL, which turns the category into a top-level
        /// one.
        /// </summary>
        public void UpdateCategorie(Guid categorieId, string title)
		{
			// Uses the same UpdateCategorie statement as the overload below; only the value bound
			// to @ParentCategorieId differs.
			SqlCommand cmd = new SqlCommand(DalHerkulesSys.GetSQL("UpdateCategorie", "SqlCommandsCategories"), DalHerkulesSys.Connection);
            try
            {
                cmd.Parameters.AddWithValue("@CategorieId", categorieId);
                cmd.Parameters.AddWithValue("@Title", title);
                cmd.Parameters.AddWithValue("@ParentCategorieId", DBNull.Value);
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
        /// Renames and re-parents in one statement, so the title and parent always change together
        /// and UpdateDatum is refreshed.
        /// </summary>
        public void UpdateCategorie(Guid categorieId, string title, Guid parentCategorieId)
        {
            SqlCommand cmd = new SqlCommand(DalHerkulesSys.GetSQL("UpdateCategorie", "SqlCommandsCategories"), DalHerkulesSys.Connection);
            try
            {
                cmd.Parameters.AddWithValue("@CategorieId", categorieId);
                cmd.Parameters.AddWithValue("@Title", title);
                cmd.Parameters.AddWithValue("@ParentCategorieId", parentCategorieId);
                cmd.Parameters.AddWithValue("@UpdateDatum", DateTime.Now);

                DalHerkulesSys.Connection.Open();
                cmd.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        public void DeleteCategorie(Guid categorieId)
		{
			SqlCommand cmd = new SqlCommand(DalHerkulesSys.GetSQL("DeleteCategorie", "SqlCommandsCategories"), DalHerkulesSys.Connection);
            try
            {
                cmd.Parameters.AddWithValue("@CategorieId", categorieId);

                DalHerkulesSys.Connection.Open();
                cmd.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
		}

        /// <summary>
        /// Returns every category. Worked trace: #fieldlist# becomes "*" and #whereclause# becomes
        /// "", which leaves an unfiltered select of all columns.
        /// </summary>
        public DataSetCategories GetCategories()
        {
            DataSetCategories result = new DataSetCategories();
            string sqlCommand = DalHerkulesSys.GetSQL("GetCategories", "SqlCommandsCategories");
            try
            {
                // The stored SQL contains the #fieldlist# and #whereclause# placeholders; both
                // must be replaced before execution.
                sqlCommand = sqlCommand.Replace("#fieldlist#", "*");
                // Replacing the placeholder with an empty string removes it entirely. Left in
                // place, the literal text would reach SQL Server as invalid syntax.
                sqlCommand = sqlCommand.Replace("#whereclause#", "");

                SqlCommand cmd = new SqlCommand(sqlCommand, DalHerkulesSys.Connection);
                SqlDataAdapter daTerminals = new SqlDataAdapter(cmd);
                // AddWithKey loads the primary key so that FindByCategorieId works on the filled
                // table.
                daTerminals.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                DalHerkulesSys.Connection.Open();
                daTerminals.Fill(result.Categories);
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
            return result;
        }

        /// <summary>
        /// Unlike GetCategories, this statement text is run as returned by GetSQL, with no
        /// placeholder replacement and no parameters.
        /// </summary>
        public DataSetCategories GetRightsCategories()
        {
            DataSetCategories result = new DataSetCategories();
            string sqlCommand = DalHerkulesSys.GetSQL("GetRightsCategories", "SqlCommandsCategories");
            try
            {
                SqlCommand cmd = new SqlCommand(sqlCommand, DalHerkulesSys.Connection);
                SqlDataAdapter daTerminals = new SqlDataAdapter(cmd);
                daTerminals.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                DalHerkulesSys.Connection.Open();
                daTerminals.Fill(result.Categories);
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
            return result;
        }

        /// <summary>
        /// Returns an empty set when no row matches.
        /// </summary>
        public DataSetCategories GetCategorieById(Guid categorieId)
        {
            DataSetCategories result = new DataSetCategories();
            string sqlCommand = DalHerkulesSys.GetSQL("GetCategories", "SqlCommandsCategories");
            try
            {
                sqlCommand = sqlCommand.Replace("#fieldlist#", "*");
                // The id is bound through @CategorieId rather than written into the SQL text, so
                // only the placeholder text changes between calls.
                sqlCommand = sqlCommand.Replace("#whereclause#", "WHERE CategorieId = @CategorieId");

                SqlCommand cmd = new SqlCommand(sqlCommand, DalHerkulesSys.Connection);
                cmd.Parameters.AddWithValue("@CategorieId", categorieId);
                SqlDataAdapter daTerminals = new SqlDataAdapter(cmd);
                daTerminals.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                DalHerkulesSys.Connection.Open();
                daTerminals.Fill(result.Categories);
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
            return result;
        }

        /// <summary>
        /// Returns only the direct children of the given parent, one level deep. Top-level
        /// categories have a NULL parent, and under SQL Server's default ANSI_NULLS an "="
        /// comparison with NULL never matches, so they can't be fetched this way.
        /// </summary>
        public DataSetCategories GetCategoriesByParentId(Guid parentCategorieId)
        {
            DataSetCategories result = new DataSetCategories();
            string sqlCommand = DalHerkulesSys.GetSQL("GetCategories", "SqlCommandsCategories");
            try
            {
                sqlCommand = sqlCommand.Replace("#fieldlist#", "*");
                sqlCommand = sqlCommand.Replace("#whereclause#", "WHERE ParentCategorieId = @ParentCategorieId");

                SqlCommand cmd = new SqlCommand(sqlCommand, DalHerkulesSys.Connection);
                cmd.Parameters.AddWithValue("@ParentCategorieId", parentCategorieId);
                SqlDataAdapter daTerminals = new SqlDataAdapter(cmd);
                daTerminals.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                DalHerkulesSys.Connection.Open();
                daTerminals.Fill(result.Categories);
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
            return result;
        }

        public DataSetCategories GetCategoriesByOptionsId(Guid optionId)
        {
            DataSetCategories result = new DataSetCategories();
            string sqlCommand = DalHerkulesSys.GetSQL("GetCategorieByOptionId", "SqlCommandsCategories");
            try
            {
                sqlCommand = sqlCommand.Replace("#fieldlist#", "*");

                SqlCommand cmd = new SqlCommand(sqlCommand, DalHerkulesSys.Connection);
                cmd.Parameters.AddWithValue("@OptionId", optionId);
                SqlDataAdapter daTerminals = new SqlDataAdapter(cmd);
                daTerminals.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                DalHerkulesSys.Connection.Open();
                daTerminals.Fill(result.Categories);
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
            return result;
        }

        /// <summary>
        /// Merges rows from newRows that are not yet present, copying column by column, then pulls
        /// in their missing parents.
        /// </summary>
        private void AppendCategorieRow(ref DataSetCategories inputTable, ref DataSetCategories newRows)
        {
            // Loops over every row fetched, so a set with several rows is merged row by row.
            foreach (DataSetCategories.CategoriesRow newRow in newRows.Categories)
            {
                // Skipping rows that already exist prevents duplicate-key errors and stops the
                // recursion once the parent chain is present.
                if (inputTable.Categories.FindByCategorieId(newRow.CategorieId) == null)
                {
                    DataSetCategories.CategoriesRow row = inputTable.Categories.NewCategoriesRow();
                    // Copies by column index. This relies on both tables being the same typed
                    // Categories table, so that index t names the same column on each side.
                    for (int t = 0; t < row.Table.Columns.Count; t++)
                    {
                        try
                        {
                            // Reading a DBNull column through the typed row throws
                            // StrongTypingException; that column keeps its default value.
                            row[t] = newRow[t];
                        }
                        catch(StrongTypingException)
                        {
                            // In diesem Fall drück die TypedDataSet-Generation im Spaltenzugriff eine Fehlermeldung darüber aus, dass kein Wert in der Spalte vorhanden ist.
                        }
                    }

                    // The row is added before its parents are looked up, so FindByCategorieId in
                    // the recursive calls already sees it. That is what ends the recursion on
                    // repeated ids.
                    inputTable.Categories.AddCategoriesRow(row);
                    // Recurses into AppendCategorieRow through the parents and reopens the shared
                    // connection for each lookup; it ends at a root, whose null ParentCategorieId
                    // throws and is caught below.
                    AppendParentCategories(ref inputTable, ref newRows);
                }
            }
        }

        /// <summary>
        /// Worked trace for an option category C whose parent is B, whose parent is the root A.
        /// AppendCategorieRow adds C, and this method finds B missing and fetches it.
        /// AppendCategorieRow then adds B, this method fetches A and AppendCategorieRow adds A.
        /// Reading A's NULL parent throws, the exception is caught and the chain stops.
        /// </summary>
        private void AppendParentCategories(ref DataSetCategories inputTable, ref DataSetCategories newRows)
        {
            // Checks the parent of every row in newRows, not only the row just added. Rows whose
            // parent is already present do nothing.
            foreach (DataSetCategories.CategoriesRow newRow in newRows.Categories)
            {
                try
                {
                    // Reading a null ParentCategorieId throws StrongTypingException, so root
                    // categories are skipped.
                    if (inputTable.Categories.FindByCategorieId(newRow.ParentCategorieId) == null)
                    {
                        // GetCategorieById opens and closes the shared connection on its own. No
                        // connection is open at this point, so the call does not overlap another.
                        DataSetCategories dsParentRow = GetCategorieById(newRow.ParentCategorieId);
                        // A parent id with no matching row gives an empty set, and the ancestor
                        // chain ends there without an error.
                        if (dsParentRow.Categories.Count > 0)
                        {
                            AppendCategorieRow(ref inputTable, ref dsParentRow);
                        }
                    }
                }
                catch(StrongTypingException)
                {
                     // In diesem Fall drück die TypedDataSet-Generation im Spaltenzugriff eine Fehlermeldung darüber aus, dass kein Wert in der Spalte vorhanden ist.
                }
            }
        }

        /// <summary>
        /// Collects each option's category together with all of its ancestors, with no duplicates.
        /// </summary>
        private DataSetCategories GetCategoriesByOptions(DataSetOptions dsOptions)
        {
            // Starts empty and is filled only through AppendCategorieRow, which keeps CategorieId
            // unique within the set.
            DataSetCategories result = new DataSetCategories();

            foreach (DataSetOptions.OptionsRow optionRow in dsOptions.Options)
            {
                DataSetCategories ds;
                ds = GetCategorieById(optionRow.CategorieId);
                // Options whose CategorieId matches no category are skipped, so they add nothing
                // to the result.
                if (ds.Categories.Count > 0)
                {
                    AppendCategorieRow(ref result, ref ds);
                }
            }

            return result;
        }

        /// <summary>
        /// Branch options are served by the GetGlobalOptionCategories statement.
        /// </summary>
        public DataSetCategories GetBranchOptionCategories()
		{
			// Fills the typed Categories table with the rows the statement returns, loading key
			// information through AddWithKey.
			DataSetCategories result = new DataSetCategories();
            string sqlCommand = DalHerkulesSys.GetSQL("GetGlobalOptionCategories", "SqlCommandsCategories");
            try
            {
                SqlCommand cmd = new SqlCommand(sqlCommand, DalHerkulesSys.Connection);
                SqlDataAdapter daBranches = new SqlDataAdapter(cmd);
                daBranches.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                DalHerkulesSys.Connection.Open();
                daBranches.Fill(result.Categories);
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
            return result;
		}

        /// <summary>
        /// Same steps as the other option-category reads, run with the GetTerminalOptionCategories
        /// statement text.
        /// </summary>
        public DataSetCategories GetTerminalOptionCategories()
        {
            DataSetCategories result = new DataSetCategories();
            string sqlCommand = DalHerkulesSys.GetSQL("GetTerminalOptionCategories", "SqlCommandsCategories");
            try
            {
                SqlCommand cmd = new SqlCommand(sqlCommand, DalHerkulesSys.Connection);
                SqlDataAdapter daTerminals = new SqlDataAdapter(cmd);
                daTerminals.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                DalHerkulesSys.Connection.Open();
                daTerminals.Fill(result.Categories);
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
            return result;
        }

        /// <summary>
        /// Same steps again, with the GetUserOptionCategories statement; no parameters are bound.
        /// </summary>
        public DataSetCategories GetUserOptionCategories()
		{
			DataSetCategories result = new DataSetCategories();
            string sqlCommand = DalHerkulesSys.GetSQL("GetUserOptionCategories", "SqlCommandsCategories");
            try
            {
                SqlCommand cmd = new SqlCommand(sqlCommand, DalHerkulesSys.Connection);
                SqlDataAdapter daTerminals = new SqlDataAdapter(cmd);
                daTerminals.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                DalHerkulesSys.Connection.Open();
                daTerminals.Fill(result.Categories);
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
            return result;
		}

		#endregion

        #region IDalCategories Member


        /// <summary>
        /// Same steps as the other option-category reads, plus an explicit catch that rethrows any
        /// SqlException.
        /// </summary>
        public DataSetCategories GetComputerOptionCategories()
        {
            DataSetCategories result = new DataSetCategories();
            string sqlCommand = DalHerkulesSys.GetSQL("GetComputerOptionCategories", "SqlCommandsCategories");
            try
            {
                SqlCommand cmd = new SqlCommand(sqlCommand, DalHerkulesSys.Connection);
                SqlDataAdapter daTerminals = new SqlDataAdapter(cmd);
                daTerminals.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                DalHerkulesSys.Connection.Open();
                daTerminals.Fill(result.Categories);
            }
			catch(SqlException ex)
			{
				// SQL errors reach the caller, so that no partially filled or empty set is taken
				// for the categories.
				ex.ToString();
				// A bare throw keeps the original stack trace, and the finally block below still
				// closes the connection.
				throw;
			}
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
            // Reached only when Fill succeeds. On an exception the caller receives no set at all.
            return result;
        }

        #endregion
    }
}
