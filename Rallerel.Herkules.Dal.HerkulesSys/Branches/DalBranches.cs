/*
 * Reads and writes branch rows using SQL texts that DalHerkulesSys.GetSQL fetches by key from the
 * SqlCommandsBranches section. Every statement runs on the single shared
 * DalHerkulesSys.Connection. Each public method builds its command, opens that connection, runs
 * one statement and closes it in finally, so the connection must be closed whenever a method
 * starts. Creating or updating a branch as active first calls SetAllBranchesActiveFalse, which
 * runs and closes its own statement. The readers fill the typed Branches table of a new
 * DataSetBranches after substituting the #fieldlist# and #whereclause# placeholders.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DalBranchesInterface = Rallerel.Herkules.Dal.IHerkulesSys.Branches;
using DalDataSets = Rallerel.Herkules.Dal.IHerkulesSys.DataSets;
using TraceTool;
using System.Diagnostics;

namespace Rallerel.Herkules.Dal.HerkulesSys.Branches
{
	public class DalBranches : DalBranchesInterface.IDalBranches
	{
		public DalBranches()
		{
		}

		public Guid CreateBranche(string title, Guid branchId, bool isActivBranche)
		{
            // This runs before this method opens the connection. SetAllBranchesActiveFalse opens
            // and closes the same shared connection, and calling Open on a connection that is
            // already open throws.
            if (isActivBranche)
            {
                SetAllBranchesActiveFalse();
            }

			SqlCommand mySqlCommand = new SqlCommand(DalHerkulesSys.GetSQL("InsertBranche", "SqlCommandsBranches"), DalHerkulesSys.Connection);

			// The caller supplies the key and nothing is generated here, so the returned id is
			// always the branchId passed in.
			Guid newBranchesId = branchId;
						
			try
			{
				mySqlCommand.Parameters.AddWithValue("@BranchId", branchId);
				mySqlCommand.Parameters.AddWithValue("@Title", title);
				mySqlCommand.Parameters.AddWithValue("@AktuelleFiliale", isActivBranche);
				mySqlCommand.Parameters.AddWithValue("@UpdateDatum", DateTime.Now);
								
				DalHerkulesSys.Connection.Open();
				mySqlCommand.ExecuteNonQuery();
			}
			finally
			{				
				DalHerkulesSys.Connection.Close();
			}

			return newBranchesId;
		}

        public void UpdateBranche(Guid branchId, string title, bool isActivBranche)
        {
            if (isActivBranche)
            {
                SetAllBranchesActiveFalse();
            }

            SqlCommand mySqlCommand = new SqlCommand(DalHerkulesSys.GetSQL("UpdateBranche", "SqlCommandsBranches"), DalHerkulesSys.Connection);

            try
            {
                mySqlCommand.Parameters.AddWithValue("@BranchId", branchId);
                mySqlCommand.Parameters.AddWithValue("@Title", title);
                mySqlCommand.Parameters.AddWithValue("@AktuelleFiliale", isActivBranche);
                mySqlCommand.Parameters.AddWithValue("@UpdateDatum", DateTime.Now);

                DalHerkulesSys.Connection.Open();
                mySqlCommand.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        private void SetAllBranchesActiveFalse()
        {
            // Only @UpdateDatum is bound, so the rows this statement touches are decided entirely
            // by the UpdateBrancheIsActiveFlag text.
            SqlCommand mySqlCommand = new SqlCommand(DalHerkulesSys.GetSQL("UpdateBrancheIsActiveFlag", "SqlCommandsBranches"), DalHerkulesSys.Connection);

            try
            {
                mySqlCommand.Parameters.AddWithValue("@UpdateDatum", DateTime.Now);

                DalHerkulesSys.Connection.Open();
                mySqlCommand.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

		public void DeleteBranche(Guid brancheId)
		{
			SqlCommand mySqlCommand = new SqlCommand(DalHerkulesSys.GetSQL("DeleteBranche", "SqlCommandsBranches"), DalHerkulesSys.Connection);
			
			try
			{
				// This is named @BrancheId, unlike the @BranchId used by the other branch
				// statements, so the DeleteBranche SQL text must use this spelling.
				mySqlCommand.Parameters.AddWithValue("@BrancheId", brancheId);

				DalHerkulesSys.Connection.Open();
				mySqlCommand.ExecuteNonQuery();
			}
			finally
			{				
				DalHerkulesSys.Connection.Close();
			}
		}

		public DalDataSets.DataSetBranches GetBrancheById(Guid brancheId)
		{
			DalDataSets.DataSetBranches myDataSet = new DalDataSets.DataSetBranches();

			string strSql = DalHerkulesSys.GetSQL("GetBranches", "SqlCommandsBranches");

			try
			{
				// #fieldlist# becomes * and #whereclause# becomes a filter bound to @BranchId. The
				// id is passed as a parameter rather than spliced into the text.
				strSql = strSql.Replace("#fieldlist#", "*");
				strSql = strSql.Replace("#whereclause#", "WHERE BranchId = @BranchId");

				SqlCommand mySqlCommand = new SqlCommand(strSql, DalHerkulesSys.Connection);
                mySqlCommand.Parameters.AddWithValue("@BranchId", brancheId);
				SqlDataAdapter myDataAdapter = new SqlDataAdapter(mySqlCommand);
				// AddWithKey makes Fill add any missing columns together with primary key
				// information to the Branches table schema.
				myDataAdapter.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

				DalHerkulesSys.Connection.Open();
				myDataAdapter.Fill(myDataSet.Branches);
			}
			finally
			{
				DalHerkulesSys.Connection.Close();
			}

			return myDataSet;
		}

		public DalDataSets.DataSetBranches GetBranches()
		{
			DalDataSets.DataSetBranches myDataSet = new DalDataSets.DataSetBranches();

			string strSql = DalHerkulesSys.GetSQL("GetBranches", "SqlCommandsBranches");

			try
			{
				strSql = strSql.Replace("#fieldlist#", "*");
				// An empty replacement removes the placeholder and adds no filter, so every branch
				// row is loaded.
				strSql = strSql.Replace("#whereclause#", "");

				SqlCommand mySqlCommand = new SqlCommand(strSql, DalHerkulesSys.Connection);
				SqlDataAdapter myDataAdapter = new SqlDataAdapter(mySqlCommand);
				myDataAdapter.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

				DalHerkulesSys.Connection.Open();
				myDataAdapter.Fill(myDataSet.Branches);
			}
			catch (Exception e)
			{
                // This sends the exception to the TraceTool debug output, then rethrows it with
                // its original stack trace. The finally block still closes the connection.
                TTrace.Debug.SendValue("Fehlermeldung",e);
                throw;
			}
            
            finally
			{
				DalHerkulesSys.Connection.Close();
			}

			return myDataSet;
		}
	}
}
