/*
 * Reads and writes rights, and the links that allow or deny a right to a branch, user, user group,
 * computer or terminal, plus the plain link between a module and a right. Every method fetches its
 * SQL text by name from the "SqlCommandsRights" set through DalHerkulesSys.GetSQL, binds its
 * arguments as named parameters, opens the connection DalHerkulesSys exposes, runs the command and
 * closes that connection in a finally block. Write methods run ExecuteNonQuery and return nothing;
 * read methods fill a new DataSet through a SqlDataAdapter and return it. Read templates carry a
 * #fieldlist# placeholder and sometimes a #whereclause# placeholder, and plain text replaces them
 * before the command is built. All methods share the one connection and open it themselves, so it
 * must be closed when any of them is entered and calls must not overlap.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Rallerel.Herkules.Dal.IHerkulesSys.Rights;


namespace Rallerel.Herkules.Dal.HerkulesSys.Rights
{
	/// <summary>
	/// Holds no fields of its own. The only state these methods touch is the connection owned by
	/// DalHerkulesSys, so any instance behaves like any other.
	/// </summary>
	public class DalRights : IDalRights
	{
		/// <summary>
		/// Nothing to set up, because the SQL text and the connection are fetched from
		/// DalHerkulesSys on every call.
		/// </summary>
		public DalRights()
		{
		}

		#region Rights

		/// <summary>
		/// Inserts one right with the given id, title and category and stamps it with the local
		/// time of the call. The caller supplies the id instead of this method generating one, so
		/// the caller must pick a fresh Guid; what a repeated id does depends on the table, not on
		/// this code.
		/// </summary>
		public void CreateRight(Guid RightId, string Title, Guid categoryId)
		{
			// The command is built before the try, so a failure in GetSQL never reaches the
			// finally. That does no harm, because the connection has not been opened yet.
			SqlCommand cmd = new SqlCommand(DalHerkulesSys.GetSQL("InsertRight", "SqlCommandsRights"), DalHerkulesSys.Connection);

			try
			{
				// AddWithValue infers the SQL type from the .NET value: a Guid maps to
				// uniqueidentifier, a string to nvarchar, a DateTime to datetime and, in the link
				// methods, a bool to bit.
				cmd.Parameters.AddWithValue("@RightId", RightId);
				// A null Title is passed on as null, not as DBNull.Value; nothing here turns it
				// into an explicit SQL NULL.
				cmd.Parameters.AddWithValue("@Title", Title);
				cmd.Parameters.AddWithValue("@CategoryId", categoryId);
				// DateTime.Now is local machine time, not UTC, so rows written from machines in
				// different time zones carry stamps that cannot be compared directly.
				cmd.Parameters.AddWithValue("@UpdateDatum", DateTime.Now);

				// The connection is opened only after the parameters are bound, so it stays open
				// just for the one ExecuteNonQuery. If Open itself throws, the finally still calls
				// Close, which does nothing on a closed SqlConnection.
				DalHerkulesSys.Connection.Open();

				// The affected-row count is thrown away, so this method does not report whether a
				// row was written. A database error surfaces as a SqlException after the finally
				// has closed the connection.
				cmd.ExecuteNonQuery();
			}
			finally
			{
				// Closing here, even when the command throws, returns the shared connection to the
				// closed state that every other method expects before it calls Open.
				DalHerkulesSys.Connection.Close();
			}
		}

		/// <summary>
		/// Overwrites the title and category of the right whose id matches and refreshes its update
		/// stamp. If no row has that id, the statement changes nothing and the method still returns
		/// normally, because the row count is ignored.
		/// </summary>
		public void UpdateRight(Guid RightId, string Title, Guid categoryId)
		{
			SqlCommand cmd = new SqlCommand(DalHerkulesSys.GetSQL("UpdateRight", "SqlCommandsRights"), DalHerkulesSys.Connection);

			try
			{
				cmd.Parameters.AddWithValue("@RightId", RightId);
				cmd.Parameters.AddWithValue("@Title", Title);
				cmd.Parameters.AddWithValue("@CategoryId", categoryId);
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
		/// Removes a right by id. Unlike the other writers, it builds the command inside the try,
		/// so a failure in GetSQL also reaches the finally, where Close on a connection that was
		/// never opened has no effect.
		/// </summary>
		public void DeleteRight(Guid RightId)
		{
			try
			{
				SqlCommand cmd = new SqlCommand(DalHerkulesSys.GetSQL("DeleteRight", "SqlCommandsRights"), DalHerkulesSys.Connection);
				cmd.Parameters.AddWithValue("@RightId", RightId);
				DalHerkulesSys.Connection.Open();
				cmd.ExecuteNonQuery();
			}
			finally
			{
				DalHerkulesSys.Connection.Close();
			}
		}

		/// <summary>
		/// Returns every right. #fieldlist# becomes * and #whereclause# becomes the empty string,
		/// so the template runs with no filter. For example, text written as SELECT #fieldlist#
		/// FROM T #whereclause# becomes SELECT * FROM T.
		/// </summary>
		public DataSet GetAllRights()
		{
			DataSet ds = new DataSet();

			// GetSQL is called outside the try, so a failure there leaves the connection
			// untouched.
			string sqlCommando = DalHerkulesSys.GetSQL("GetRights", "SqlCommandsRights");
			
			try
			{
				// String.Replace returns a new string and returns the text unchanged when the
				// placeholder is absent. A template without one of these markers still runs, just
				// without that substitution.
				sqlCommando	= sqlCommando.Replace("#fieldlist#", "*");
				sqlCommando = sqlCommando.Replace("#whereclause#", "");

				SqlCommand cmd = new SqlCommand(sqlCommando, DalHerkulesSys.Connection);
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				// AddWithKey makes Fill also load primary-key and column constraints into the
				// DataTable, so callers can use Rows.Find on the key. An empty result still gives
				// a table with its columns and zero rows.
				da.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;
			
				DalHerkulesSys.Connection.Open();
				// Fill leaves the connection open because it was opened explicitly above. With one
				// result set, the rows land in a table named Table at index 0.
				da.Fill(ds);
			}
			finally
			{
				DalHerkulesSys.Connection.Close();
			}
			// The DataSet is returned after the finally has closed the connection. It is
			// disconnected data, so callers can read it without the connection.
			return ds;
		}

		/// <summary>
		/// Looks up one right by id, using the GetRights template that GetAllRights uses with a
		/// parameterised WHERE. An unknown id yields an empty table, not null and not an exception.
		/// </summary>
		public DataSet GetRightById(Guid rightId)
		{
			DataSet ds = new DataSet();

			string sqlCommando = DalHerkulesSys.GetSQL("GetRights", "SqlCommandsRights");
			
			try
			{
				sqlCommando	= sqlCommando.Replace("#fieldlist#", "*");
				sqlCommando = sqlCommando.Replace("#whereclause#", "WHERE RightId = @RightId");

				SqlCommand cmd = new SqlCommand(sqlCommando, DalHerkulesSys.Connection);
				// Only the statement text was changed by the substitution. @RightId is bound by
				// name when the command runs, so the Guid never becomes part of the SQL text.
				cmd.Parameters.AddWithValue("@RightId", rightId);

				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;
			
				DalHerkulesSys.Connection.Open();
				da.Fill(ds);
			}
			finally
			{
				DalHerkulesSys.Connection.Close();
			}
			return ds;
		}
		
		public DataSet GetAllRightsByModuleId(Guid ModuleId)
		{
			DataSet ds = new DataSet();

			string sqlCommando = DalHerkulesSys.GetSQL("GetRightsByModuleId", "SqlCommandsRights");
			
			try
			{
				sqlCommando	= sqlCommando.Replace("#fieldlist#", "*");
            
				SqlCommand cmd = new SqlCommand(sqlCommando, DalHerkulesSys.Connection);
				cmd.Parameters.AddWithValue("@ModuleId", ModuleId);

				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

				DalHerkulesSys.Connection.Open();
				da.Fill(ds);
			}
			finally
			{
				DalHerkulesSys.Connection.Close();
			}
			return ds;
		}
		
		#endregion
		
		#region Rights - Branch

		/// <summary>
		/// Writes one branch-to-right link with separate Allow and Deny flags. The flags are bound
		/// independently as bit values, and nothing here stops both being true or both false; how
		/// such a pair is interpreted is left to the code that evaluates rights.
		/// </summary>
		public void CreateBranchGlobalRightLink(Guid branchId, Guid rightId, bool allow, bool deny)
		{
			SqlCommand cmd = new SqlCommand(DalHerkulesSys.GetSQL("InsertBranchGlobalRightLink", "SqlCommandsRights"), DalHerkulesSys.Connection);

			try
			{
				cmd.Parameters.AddWithValue("@BranchId", branchId);
				cmd.Parameters.AddWithValue("@RightId", rightId);
				cmd.Parameters.AddWithValue("@Allow", allow);
				cmd.Parameters.AddWithValue("@Deny", deny);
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
		/// Replaces the Allow and Deny flags and the update stamp on a link. The branch and right
		/// pair is the only thing passed that can identify the row.
		/// </summary>
		public void UpdateBranchGlobalRightLink(Guid branchId, Guid RightId, bool Allow, bool Deny)
		{
			SqlCommand cmd = new SqlCommand(DalHerkulesSys.GetSQL("UpdateBranchGlobalRightLink", "SqlCommandsRights"), DalHerkulesSys.Connection);

			try
			{
				cmd.Parameters.AddWithValue("@BranchId", branchId);
				cmd.Parameters.AddWithValue("@RightId", RightId);
				cmd.Parameters.AddWithValue("@Allow", Allow);
				cmd.Parameters.AddWithValue("@Deny", Deny);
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
		/// Deletes the link for one branch and right pair. Deleting a pair that has no link
		/// completes without error, because the row count is ignored.
		/// </summary>
		public void DeleteBranchGlobalRightLink(Guid branchId, Guid RightId)
		{
			SqlCommand cmd = new SqlCommand(DalHerkulesSys.GetSQL("DeleteBranchGlobalRightLink", "SqlCommandsRights"), DalHerkulesSys.Connection);

			try
			{
				cmd.Parameters.AddWithValue("@BranchId", branchId);
				cmd.Parameters.AddWithValue("@RightId", RightId);				

				DalHerkulesSys.Connection.Open();

				cmd.ExecuteNonQuery();
			}
			finally
			{
				DalHerkulesSys.Connection.Close();
			}
		}
	
		public DataSet GetAllBranchGlobalRights(Guid branchId) 
		{
			DataSet ds = new DataSet();

			string sqlCommando = DalHerkulesSys.GetSQL("GetBranchGlobalRightsLinks", "SqlCommandsRights");
			
			try
			{
				sqlCommando	= sqlCommando.Replace("#fieldlist#", "*");
				sqlCommando = sqlCommando.Replace("#whereclause#", "WHERE BranchId = @BranchId");
            
				SqlCommand cmd = new SqlCommand(sqlCommando, DalHerkulesSys.Connection);
				cmd.Parameters.AddWithValue("@BranchId", branchId);

				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

				DalHerkulesSys.Connection.Open();
				da.Fill(ds);
			}
			finally
			{
				DalHerkulesSys.Connection.Close();
			}
			return ds;
		}
	
		#endregion

		#region Rights - User

		/// <summary>
		/// User links follow the branch-link pattern: user and right ids, independent Allow and
		/// Deny flags and a local-time stamp.
		/// </summary>
		public void CreateUserRightLink(Guid UserId, Guid RightId, bool Allow, bool Deny)
		{
			SqlCommand cmd = new SqlCommand(DalHerkulesSys.GetSQL("InsertUserRightLink", "SqlCommandsRights"), DalHerkulesSys.Connection);

			try
			{
				cmd.Parameters.AddWithValue("@UserId", UserId);
				cmd.Parameters.AddWithValue("@RightId", RightId);
				cmd.Parameters.AddWithValue("@Allow", Allow);
				cmd.Parameters.AddWithValue("@Deny", Deny);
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
		/// Matches on the user and right pair. Calling it for a pair that was never created changes
		/// nothing and raises no error here.
		/// </summary>
		public void UpdateUserRightLink(Guid UserId, Guid RightId, bool Allow, bool Deny)
		{
			SqlCommand cmd = new SqlCommand(DalHerkulesSys.GetSQL("UpdateUserRightLink", "SqlCommandsRights"), DalHerkulesSys.Connection);

			try
			{
				cmd.Parameters.AddWithValue("@UserId", UserId);
				cmd.Parameters.AddWithValue("@RightId", RightId);
				cmd.Parameters.AddWithValue("@Allow", Allow);
				cmd.Parameters.AddWithValue("@Deny", Deny);
				cmd.Parameters.AddWithValue("@UpdateDatum", DateTime.Now);

				DalHerkulesSys.Connection.Open();

				cmd.ExecuteNonQuery();
			}
			finally
			{
				DalHerkulesSys.Connection.Close();
			}
		}
		
		public void DeleteUserRightLink(Guid UserId, Guid RightId)
		{
			SqlCommand cmd = new SqlCommand(DalHerkulesSys.GetSQL("DeleteUserRightLink", "SqlCommandsRights"), DalHerkulesSys.Connection);

			try
			{
				cmd.Parameters.AddWithValue("@UserId", UserId);
				cmd.Parameters.AddWithValue("@RightId", RightId);

				DalHerkulesSys.Connection.Open();

				cmd.ExecuteNonQuery();
			}
			finally
			{
				DalHerkulesSys.Connection.Close();
			}
		}
		
		public DataSet GetAllUserRights(Guid UserId)
		{
			DataSet ds = new DataSet();

			string sqlCommando = DalHerkulesSys.GetSQL("GetUsersRightsLinks", "SqlCommandsRights");
			
			try
			{
				sqlCommando	= sqlCommando.Replace("#fieldlist#", "*");
				sqlCommando = sqlCommando.Replace("#whereclause#", "WHERE UserId = @UserId");
            
				SqlCommand cmd = new SqlCommand(sqlCommando, DalHerkulesSys.Connection);
				cmd.Parameters.AddWithValue("@UserId", UserId);
				
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

				DalHerkulesSys.Connection.Open();
				da.Fill(ds);
			}
			finally
			{
				DalHerkulesSys.Connection.Close();
			}
			return ds;
		}
			
		public DataSet GetAllUserRightsByModuleId(Guid UserId, Guid ModuleId)
		{
			DataSet ds = new DataSet();

			string sqlCommando = DalHerkulesSys.GetSQL("GetUsersRightsLinksByModuleId", "SqlCommandsRights");
			
			try
			{
				sqlCommando	= sqlCommando.Replace("#fieldlist#", "*");
            
				SqlCommand cmd = new SqlCommand(sqlCommando, DalHerkulesSys.Connection);
				cmd.Parameters.AddWithValue("@ModuleId", ModuleId);
				cmd.Parameters.AddWithValue("@UserId", UserId);
				
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

				DalHerkulesSys.Connection.Open();
				da.Fill(ds);
			}
			finally
			{
				DalHerkulesSys.Connection.Close();
			}
			return ds;
		}
		
		#endregion

		#region Rights - UserGroup

		/// <summary>
		/// User group links mirror the user links, keyed by the group id instead of the user id.
		/// </summary>
		public void CreateUserGroupRightLink(Guid UserGroupId, Guid RightId, bool Allow, bool Deny)
		{
			SqlCommand cmd = new SqlCommand(DalHerkulesSys.GetSQL("InsertUserGroupRightLink", "SqlCommandsRights"), DalHerkulesSys.Connection);

			try
			{
				cmd.Parameters.AddWithValue("@UserGroupId", UserGroupId);
				cmd.Parameters.AddWithValue("@RightId", RightId);
				cmd.Parameters.AddWithValue("@Allow", Allow);
				cmd.Parameters.AddWithValue("@Deny", Deny);
				cmd.Parameters.AddWithValue("@UpdateDatum", DateTime.Now);

				DalHerkulesSys.Connection.Open();

				cmd.ExecuteNonQuery();
			}
			finally
			{
				DalHerkulesSys.Connection.Close();
			}
		}
		
		public void UpdateUserGroupRightLink(Guid UserGroupId, Guid RightId, bool Allow, bool Deny)
		{
			SqlCommand cmd = new SqlCommand(DalHerkulesSys.GetSQL("UpdateUserGroupRightLink", "SqlCommandsRights"), DalHerkulesSys.Connection);

			try
			{
				cmd.Parameters.AddWithValue("@UserGroupId", UserGroupId);
				cmd.Parameters.AddWithValue("@RightId", RightId);
				cmd.Parameters.AddWithValue("@Allow", Allow);
				cmd.Parameters.AddWithValue("@Deny", Deny);
				cmd.Parameters.AddWithValue("@UpdateDatum", DateTime.Now);

				DalHerkulesSys.Connection.Open();

				cmd.ExecuteNonQuery();
			}
			finally
			{
				DalHerkulesSys.Connection.Close();
			}
		}
		
		public void DeleteUserGroupRightLink(Guid UserGroupId, Guid RightId)
		{
			SqlCommand cmd = new SqlCommand(DalHerkulesSys.GetSQL("DeleteUserGroupRightLink", "SqlCommandsRights"), DalHerkulesSys.Connection);

			try
			{
				cmd.Parameters.AddWithValue("@UserGroupId", UserGroupId);
				cmd.Parameters.AddWithValue("@RightId", RightId);

				DalHerkulesSys.Connection.Open();

				cmd.ExecuteNonQuery();
			}
			finally
			{
				DalHerkulesSys.Connection.Close();
			}
		}
		
		public DataSet GetAllUserGroupRights(Guid UserGroupId)
		{
			DataSet ds = new DataSet();

			string sqlCommando = DalHerkulesSys.GetSQL("GetUserGroupsRightsLinks", "SqlCommandsRights");
			
			try
			{
				sqlCommando	= sqlCommando.Replace("#fieldlist#", "*");
				sqlCommando = sqlCommando.Replace("#whereclause#", "WHERE UserGroupId = @UserGroupId");
            
				SqlCommand cmd = new SqlCommand(sqlCommando, DalHerkulesSys.Connection);
				cmd.Parameters.AddWithValue("@UserGroupId", UserGroupId);

				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

				DalHerkulesSys.Connection.Open();
				da.Fill(ds);
			}
			finally
			{
				DalHerkulesSys.Connection.Close();
			}
			return ds;
		}
		
		/// <summary>
		/// The template supplies its own filter, as in the user version. Every parameter it
		/// references must be one of these two names, because they are bound by name.
		/// </summary>
		public DataSet GetAllUserGroupRightsByModuleId(Guid UserGroupId, Guid ModuleId)
		{
			DataSet ds = new DataSet();

			string sqlCommando = DalHerkulesSys.GetSQL("GetUserGroupsRightsLinksByModuleId", "SqlCommandsRights");
			
			try
			{
				sqlCommando	= sqlCommando.Replace("#fieldlist#", "*");
            
				SqlCommand cmd = new SqlCommand(sqlCommando, DalHerkulesSys.Connection);
				cmd.Parameters.AddWithValue("@ModuleId", ModuleId);
				cmd.Parameters.AddWithValue("@UserGroupId", UserGroupId);

				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

				DalHerkulesSys.Connection.Open();
				da.Fill(ds);
			}
			finally
			{
				DalHerkulesSys.Connection.Close();
			}
			return ds;
		}
		#endregion
		
		#region Rights - Computer

		public void CreateComputerRightLink(Guid ComputerId, Guid RightId, bool Allow, bool Deny)
		{
			SqlCommand cmd = new SqlCommand(DalHerkulesSys.GetSQL("InsertComputerRightLink", "SqlCommandsRights"), DalHerkulesSys.Connection);

			try
			{
				cmd.Parameters.AddWithValue("@ComputerId", ComputerId);
				cmd.Parameters.AddWithValue("@RightId", RightId);
				cmd.Parameters.AddWithValue("@Allow", Allow);
				cmd.Parameters.AddWithValue("@Deny", Deny);
				cmd.Parameters.AddWithValue("@UpdateDatum", DateTime.Now);

				DalHerkulesSys.Connection.Open();

				cmd.ExecuteNonQuery();
			}
			finally
			{
				DalHerkulesSys.Connection.Close();
			}
		}
		
		public void UpdateComputerRightLink(Guid ComputerId, Guid RightId, bool Allow, bool Deny)
		{
			SqlCommand cmd = new SqlCommand(DalHerkulesSys.GetSQL("UpdateComputerRightLink", "SqlCommandsRights"), DalHerkulesSys.Connection);

			try
			{
				cmd.Parameters.AddWithValue("@ComputerId", ComputerId);
				cmd.Parameters.AddWithValue("@RightId", RightId);
				cmd.Parameters.AddWithValue("@Allow", Allow);
				cmd.Parameters.AddWithValue("@Deny", Deny);
				cmd.Parameters.AddWithValue("@UpdateDatum", DateTime.Now);

				DalHerkulesSys.Connection.Open();

				cmd.ExecuteNonQuery();
			}
			finally
			{
				DalHerkulesSys.Connection.Close();
			}
		}
		
		public void DeleteComputerRightLink(Guid ComputerId, Guid RightId)
		{
			SqlCommand cmd = new SqlCommand(DalHerkulesSys.GetSQL("DeleteComputerRightLink", "SqlCommandsRights"), DalHerkulesSys.Connection);

			try
			{
				cmd.Parameters.AddWithValue("@ComputerId", ComputerId);
				cmd.Parameters.AddWithValue("@RightId", RightId);

				DalHerkulesSys.Connection.Open();

				cmd.ExecuteNonQuery();
			}
			finally
			{
				DalHerkulesSys.Connection.Close();
			}
		}
		
		public DataSet GetAllComputerRights(Guid ComputerId)
		{
			DataSet ds = new DataSet();

			string sqlCommando = DalHerkulesSys.GetSQL("GetComputersRightsLinks", "SqlCommandsRights");
			
			try
			{
				sqlCommando	= sqlCommando.Replace("#fieldlist#", "*");
				sqlCommando = sqlCommando.Replace("#whereclause#", "WHERE ComputerId = @ComputerId");
            
				SqlCommand cmd = new SqlCommand(sqlCommando, DalHerkulesSys.Connection);
				cmd.Parameters.AddWithValue("@ComputerId", ComputerId);

				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

				DalHerkulesSys.Connection.Open();
				da.Fill(ds);
			}
			finally
			{
				DalHerkulesSys.Connection.Close();
			}
			return ds;
		}
		
		public DataSet GetAllComputerRightsByModuleId(Guid ComputerId, Guid ModuleId)
		{
			DataSet ds = new DataSet();

			string sqlCommando = DalHerkulesSys.GetSQL("GetComputersRightsLinksByModuleId", "SqlCommandsRights");
			
			try
			{
				sqlCommando	= sqlCommando.Replace("#fieldlist#", "*");
            
				SqlCommand cmd = new SqlCommand(sqlCommando, DalHerkulesSys.Connection);
				cmd.Parameters.AddWithValue("@ModuleId", ModuleId);
				cmd.Parameters.AddWithValue("@ComputerId", ComputerId);

				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

				DalHerkulesSys.Connection.Open();
				da.Fill(ds);
			}
			finally
			{
				DalHerkulesSys.Connection.Close();
			}
			return ds;
		}
		#endregion

		#region Rights - Terminal

		public void CreateTerminalRightLink(Guid TerminalId, Guid RightId, bool Allow, bool Deny)
		{
			SqlCommand cmd = new SqlCommand(DalHerkulesSys.GetSQL("InsertTerminalRightLink", "SqlCommandsRights"), DalHerkulesSys.Connection);

			try
			{
				cmd.Parameters.AddWithValue("@TerminalId", TerminalId);
				cmd.Parameters.AddWithValue("@RightId", RightId);
				cmd.Parameters.AddWithValue("@Allow", Allow);
				cmd.Parameters.AddWithValue("@Deny", Deny);
				cmd.Parameters.AddWithValue("@UpdateDatum", DateTime.Now);

				DalHerkulesSys.Connection.Open();

				cmd.ExecuteNonQuery();
			}
			finally
			{
				DalHerkulesSys.Connection.Close();
			}
		}
		
		public void UpdateTerminalRightLink(Guid TerminalId, Guid RightId, bool Allow, bool Deny)
		{
			SqlCommand cmd = new SqlCommand(DalHerkulesSys.GetSQL("UpdateTerminalRightLink", "SqlCommandsRights"), DalHerkulesSys.Connection);

			try
			{
				cmd.Parameters.AddWithValue("@TerminalId", TerminalId);
				cmd.Parameters.AddWithValue("@RightId", RightId);
				cmd.Parameters.AddWithValue("@Allow", Allow);
				cmd.Parameters.AddWithValue("@Deny", Deny);
				cmd.Parameters.AddWithValue("@UpdateDatum", DateTime.Now);

				DalHerkulesSys.Connection.Open();

				cmd.ExecuteNonQuery();
			}
			finally
			{
				DalHerkulesSys.Connection.Close();
			}
		}
		
		public void DeleteTerminalRightLink(Guid TerminalId, Guid RightId)
		{
			SqlCommand cmd = new SqlCommand(DalHerkulesSys.GetSQL("DeleteTerminalRightLink", "SqlCommandsRights"), DalHerkulesSys.Connection);

			try
			{
				cmd.Parameters.AddWithValue("@TerminalId", TerminalId);
				cmd.Parameters.AddWithValue("@RightId", RightId);

				DalHerkulesSys.Connection.Open();

				cmd.ExecuteNonQuery();
			}
			finally
			{
				DalHerkulesSys.Connection.Close();
			}
		}
		
		public DataSet GetAllTerminalRights(Guid TerminalId)
		{
			DataSet ds = new DataSet();

			string sqlCommando = DalHerkulesSys.GetSQL("GetTerminalsRightsLinks", "SqlCommandsRights");
			
			try
			{
				sqlCommando	= sqlCommando.Replace("#fieldlist#", "*");
				sqlCommando = sqlCommando.Replace("#whereclause#", "WHERE TerminalId = @TerminalId");
            
				SqlCommand cmd = new SqlCommand(sqlCommando, DalHerkulesSys.Connection);
				cmd.Parameters.AddWithValue("@TerminalId", TerminalId);

				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

				DalHerkulesSys.Connection.Open();
				da.Fill(ds);
			}
			finally
			{
				DalHerkulesSys.Connection.Close();
			}
			return ds;
		}
		
		public DataSet GetAllTerminalRightsByModuleId(Guid TerminalId, Guid ModuleId)
		{
			DataSet ds = new DataSet();

			string sqlCommando = DalHerkulesSys.GetSQL("GetTerminalsRightsLinksByModuleId", "SqlCommandsRights");
			
			try
			{
				sqlCommando	= sqlCommando.Replace("#fieldlist#", "*");
            
				SqlCommand cmd = new SqlCommand(sqlCommando, DalHerkulesSys.Connection);
				cmd.Parameters.AddWithValue("@ModuleId", ModuleId);
				cmd.Parameters.AddWithValue("@TerminalId", TerminalId);

				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

				DalHerkulesSys.Connection.Open();
				da.Fill(ds);
			}
			finally
			{
				DalHerkulesSys.Connection.Close();
			}
			return ds;
		}
		#endregion

		#region Rights - Module

		/// <summary>
		/// A module link carries only the module and right ids, with no Allow or Deny flags and no
		/// update stamp. Changing which right a module holds therefore means deleting one link and
		/// creating another.
		/// </summary>
		public void CreateModuleRightLink(Guid ModuleId, Guid RightId)
		{
			SqlCommand cmd = new SqlCommand(DalHerkulesSys.GetSQL("InsertModuleRightLink", "SqlCommandsRights"), DalHerkulesSys.Connection);

			try
			{
				cmd.Parameters.AddWithValue("@ModuleId", ModuleId);
				cmd.Parameters.AddWithValue("@RightId", RightId);

				DalHerkulesSys.Connection.Open();

				cmd.ExecuteNonQuery();
			}
			finally
			{
				DalHerkulesSys.Connection.Close();
			}
		}
		
		/// <summary>
		/// Removes the link for one module and right pair; the ignored row count means a missing
		/// pair passes silently.
		/// </summary>
		public void DeleteModuleRightLink(Guid ModuleId, Guid RightId)
		{
			SqlCommand cmd = new SqlCommand(DalHerkulesSys.GetSQL("DeleteModuleRightLink", "SqlCommandsRights"), DalHerkulesSys.Connection);

			try
			{
				cmd.Parameters.AddWithValue("@ModuleId", ModuleId);
				cmd.Parameters.AddWithValue("@RightId", RightId);

				DalHerkulesSys.Connection.Open();

				cmd.ExecuteNonQuery();
			}
			finally
			{
				DalHerkulesSys.Connection.Close();
			}
		}

		#endregion

		#region Rights CheckByXXX

		/// <summary>
		/// Fetches the link for one branch and right pair from the template
		/// GetAllBranchGlobalRights uses, narrowed by both ids. The caller reads the outcome from
		/// the row count: zero rows means no link exists, and a row carries its Allow and Deny
		/// flags.
		/// </summary>
		public DataSet GetBranchGlobalRight(Guid branchId, Guid rightId)
		{
			DataSet ds = new DataSet();

			string sqlCommando = DalHerkulesSys.GetSQL("GetBranchGlobalRightsLinks", "SqlCommandsRights");
			
			try
			{
				sqlCommando	= sqlCommando.Replace("#fieldlist#", "*");
				// The WHERE text contains only parameter names, never the Guid values, so the ids
				// cannot change the statement.
				sqlCommando = sqlCommando.Replace("#whereclause#", "WHERE BranchId=@BranchId AND RightId=@RightId");
            
				SqlCommand cmd = new SqlCommand(sqlCommando, DalHerkulesSys.Connection);
				cmd.Parameters.AddWithValue("@RightId", rightId);
				cmd.Parameters.AddWithValue("@BranchId", branchId);

				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;
			
				DalHerkulesSys.Connection.Open();
				da.Fill(ds);
			}
			finally
			{
				DalHerkulesSys.Connection.Close();
			}
			return ds;
		}

		public DataSet GetComputerRight(Guid computerlId, Guid rightId)
		{
			DataSet ds = new DataSet();

			string sqlCommando = DalHerkulesSys.GetSQL("GetComputersRightsLinks", "SqlCommandsRights");
			
			try
			{
				sqlCommando	= sqlCommando.Replace("#fieldlist#", "*");
				sqlCommando = sqlCommando.Replace("#whereclause#", "WHERE ComputerId=@ComputerId AND RightId=@RightId");
            
				SqlCommand cmd = new SqlCommand(sqlCommando, DalHerkulesSys.Connection);
				cmd.Parameters.AddWithValue("@RightId", rightId);
				cmd.Parameters.AddWithValue("@ComputerId", computerlId);

				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;
			
				DalHerkulesSys.Connection.Open();
				da.Fill(ds);
			}
			finally
			{
				DalHerkulesSys.Connection.Close();
			}
			return ds;
		}

		/// <summary>
		/// Returns only rows from the user link template for this pair. Group, computer and
		/// terminal links each have their own check method.
		/// </summary>
		public DataSet GetUserRight(Guid userId, Guid rightId)
		{
			DataSet ds = new DataSet();

			string sqlCommando = DalHerkulesSys.GetSQL("GetUsersRightsLinks", "SqlCommandsRights");
			
			try
			{
				sqlCommando	= sqlCommando.Replace("#fieldlist#", "*");
				sqlCommando = sqlCommando.Replace("#whereclause#", "WHERE UserId=@UserId AND RightId=@RightId");
            
				SqlCommand cmd = new SqlCommand(sqlCommando, DalHerkulesSys.Connection);
				cmd.Parameters.AddWithValue("@RightId", rightId);
				cmd.Parameters.AddWithValue("@UserId", userId);

				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;
			
				DalHerkulesSys.Connection.Open();
				da.Fill(ds);
			}
			finally
			{
				DalHerkulesSys.Connection.Close();
			}
			return ds;
		}

		public DataSet GetUserGroupRight(Guid userGroupId, Guid rightId)
		{
			DataSet ds = new DataSet();

			string sqlCommando = DalHerkulesSys.GetSQL("GetUserGroupsRightsLinks", "SqlCommandsRights");
			
			try
			{
				sqlCommando	= sqlCommando.Replace("#fieldlist#", "*");
				sqlCommando = sqlCommando.Replace("#whereclause#", "WHERE UserGroupId=@UserGroupId AND RightId=@RightId");
            
				SqlCommand cmd = new SqlCommand(sqlCommando, DalHerkulesSys.Connection);
				cmd.Parameters.AddWithValue("@RightId", rightId);
				cmd.Parameters.AddWithValue("@UserGroupId", userGroupId);

				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;
			
				DalHerkulesSys.Connection.Open();
				da.Fill(ds);
			}
			finally
			{
				DalHerkulesSys.Connection.Close();
			}
			return ds;
		}

		/// <summary>
		/// Runs the same pair check for a terminal. An empty table means that terminal has no link
		/// row for the right.
		/// </summary>
		public DataSet GetTerminalRight(Guid terminalId, Guid rightId)
		{
			DataSet ds = new DataSet();

			string sqlCommando = DalHerkulesSys.GetSQL("GetTerminalsRightsLinks", "SqlCommandsRights");
			
			try
			{
				sqlCommando	= sqlCommando.Replace("#fieldlist#", "*");
				sqlCommando = sqlCommando.Replace("#whereclause#", "WHERE TerminalId=@TerminalId AND RightId=@RightId");
            
				SqlCommand cmd = new SqlCommand(sqlCommando, DalHerkulesSys.Connection);
				cmd.Parameters.AddWithValue("@RightId", rightId);
				cmd.Parameters.AddWithValue("@TerminalId", terminalId);

				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;
			
				DalHerkulesSys.Connection.Open();
				da.Fill(ds);
			}
			finally
			{
				DalHerkulesSys.Connection.Close();
			}
			return ds;
		}

		#endregion
	

		/// <summary>
		/// Lists the rights in one category by reusing the GetRights template with a CategoryId
		/// filter. An unknown category returns an empty table, not null.
		/// </summary>
		public DataSet GetRightsByCategoryId(Guid categoryId)
		{
			DataSet ds = new DataSet();

			string sqlCommando = DalHerkulesSys.GetSQL("GetRights", "SqlCommandsRights");
			
			try
			{
				sqlCommando	= sqlCommando.Replace("#fieldlist#", "*");
				sqlCommando = sqlCommando.Replace("#whereclause#", "WHERE CategoryId=@CategoryId");
            
				SqlCommand cmd = new SqlCommand(sqlCommando, DalHerkulesSys.Connection);
				cmd.Parameters.AddWithValue("@CategoryId", categoryId);

				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;
			
				DalHerkulesSys.Connection.Open();
				da.Fill(ds);
			}
			finally
			{
				DalHerkulesSys.Connection.Close();
			}
			return ds;
		}
	}
}
