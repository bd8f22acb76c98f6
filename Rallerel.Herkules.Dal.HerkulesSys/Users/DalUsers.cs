/*
 * Stores users, user groups, links between users and groups or branches, and per-user form
 * property data. It uses SQL texts that DalHerkulesSys.GetSQL fetches from the SqlCommandsUsers
 * section and runs them on the shared DalHerkulesSys.Connection. Each method opens that one
 * connection, runs a single command or adapter fill and closes it in finally, so calls must not
 * overlap and the connection must be closed when a method starts. Create methods generate the new
 * key with Guid.NewGuid and return it, and overloads without an optional id send DBNull in its
 * place. Passwords pass through EncodePassword before every insert, update and login lookup, so
 * stored values and lookup values come from the same transformation.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Text;

using DalUsersInterface = Rallerel.Herkules.Dal.IHerkulesSys.Users;
using DalDataSets = Rallerel.Herkules.Dal.IHerkulesSys.DataSets;

namespace Rallerel.Herkules.Dal.HerkulesSys.Users
{
	public class DalUsers : DalUsersInterface.IDalUsers
    {
        public DalUsers()
        {
        }

        /// <summary>
        /// This binds the pair of ids for DeleteUserFromUserGroup. CreateUserUserGroupLink is the
        /// matching insert and uses the same two parameter names.
        /// </summary>
        public void DeleteUserUserGroupLink(Guid userId, Guid userGroupId)
        {
            SqlCommand mySqlCommand = new SqlCommand(DalHerkulesSys.GetSQL("DeleteUserFromUserGroup", "SqlCommandsUsers"), DalHerkulesSys.Connection);

            try
            {
                mySqlCommand.Parameters.AddWithValue("@UserId", userId);
                mySqlCommand.Parameters.AddWithValue("@UserGroupId", userGroupId);

                DalHerkulesSys.Connection.Open();
                mySqlCommand.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        public Guid CreateUserGroup(string title, Guid branchId)
        {
            SqlCommand mySqlCommand = new SqlCommand(DalHerkulesSys.GetSQL("InsertUserGroup", "SqlCommandsUsers"), DalHerkulesSys.Connection);

            // The key is generated before the insert but returned only after ExecuteNonQuery
            // succeeds. If the insert throws, the exception propagates and the id is never handed
            // out.
            Guid newUserGroupId = Guid.NewGuid();

            try
            {
                mySqlCommand.Parameters.AddWithValue("@UserGroupId", newUserGroupId);
                mySqlCommand.Parameters.AddWithValue("@Title", title);
                mySqlCommand.Parameters.AddWithValue("@BranchId", branchId);
                // DBNull sends SQL NULL, so the group is inserted without a parent. The overload
                // below binds a real parent id to the same InsertUserGroup text.
                mySqlCommand.Parameters.AddWithValue("@ParentGroupId", DBNull.Value);
                mySqlCommand.Parameters.AddWithValue("@UpdateDatum", DateTime.Now);

                DalHerkulesSys.Connection.Open();
                mySqlCommand.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return newUserGroupId;
        }

        public Guid CreateUserGroup(string title, Guid branchId, Guid parentGroupId)
        {
            SqlCommand mySqlCommand = new SqlCommand(DalHerkulesSys.GetSQL("InsertUserGroup", "SqlCommandsUsers"), DalHerkulesSys.Connection);

            Guid newUserGroupId = Guid.NewGuid();

            try
            {
                mySqlCommand.Parameters.AddWithValue("@UserGroupId", newUserGroupId);
                mySqlCommand.Parameters.AddWithValue("@Title", title);
                mySqlCommand.Parameters.AddWithValue("@BranchId", branchId);
                mySqlCommand.Parameters.AddWithValue("@ParentGroupId", parentGroupId);
                mySqlCommand.Parameters.AddWithValue("@UpdateDatum", DateTime.Now);

                DalHerkulesSys.Connection.Open();
                mySqlCommand.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return newUserGroupId;
        }

        /// <summary>
        /// This inserts a single link row between an existing user and an existing group.
        /// DeleteUserUserGroupLink removes it again with the same parameter names.
        /// </summary>
        public void CreateUserUserGroupLink(Guid UserId, Guid UserGroupId)
        {
            SqlCommand mySqlCommand = new SqlCommand(DalHerkulesSys.GetSQL("InsertUserIntoUserGroup", "SqlCommandsUsers"), DalHerkulesSys.Connection);

            try
            {
                mySqlCommand.Parameters.AddWithValue("@UserId", UserId);
                mySqlCommand.Parameters.AddWithValue("@UserGroupId", UserGroupId);

                DalHerkulesSys.Connection.Open();
                mySqlCommand.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        public void UpdateUserGroup(Guid userGroupId, string title, Guid branchId)
        {
            SqlCommand mySqlCommand = new SqlCommand(DalHerkulesSys.GetSQL("UpdateUserGroup", "SqlCommandsUsers"), DalHerkulesSys.Connection);

            try
            {
                mySqlCommand.Parameters.AddWithValue("@UserGroupId", userGroupId);
                mySqlCommand.Parameters.AddWithValue("@Title", title);
                mySqlCommand.Parameters.AddWithValue("@BranchId", branchId);
                // This overload always sends NULL as @ParentGroupId. If the UpdateUserGroup text
                // assigns that column, any parent set earlier is cleared, so use the four-argument
                // overload to keep or change a parent.
                mySqlCommand.Parameters.AddWithValue("@ParentGroupId", DBNull.Value);
                mySqlCommand.Parameters.AddWithValue("@UpdateDatum", DateTime.Now);

                DalHerkulesSys.Connection.Open();
                mySqlCommand.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        public void UpdateUserGroup(Guid userGroupId, string title, Guid branchId, Guid parentGroupId)
        {
            SqlCommand mySqlCommand = new SqlCommand(DalHerkulesSys.GetSQL("UpdateUserGroup", "SqlCommandsUsers"), DalHerkulesSys.Connection);

            try
            {
                mySqlCommand.Parameters.AddWithValue("@UserGroupId", userGroupId);
                mySqlCommand.Parameters.AddWithValue("@Title", title);
                mySqlCommand.Parameters.AddWithValue("@BranchId", branchId);
                mySqlCommand.Parameters.AddWithValue("@ParentGroupId", parentGroupId);
                mySqlCommand.Parameters.AddWithValue("@UpdateDatum", DateTime.Now);

                DalHerkulesSys.Connection.Open();
                mySqlCommand.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        public void DeleteUserGroup(Guid UserGroupId)
        {
            SqlCommand mySqlCommand = new SqlCommand(DalHerkulesSys.GetSQL("DeleteUserGroup", "SqlCommandsUsers"), DalHerkulesSys.Connection);

            try
            {
                // Only the group id is bound. Any effect on rows that link users to this group
                // depends on the DeleteUserGroup text and the database.
                mySqlCommand.Parameters.AddWithValue("@UserGroupId", UserGroupId);

                DalHerkulesSys.Connection.Open();
                mySqlCommand.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        public DalDataSets.DataSetUserGroups GetUserGroupsByBranchId(Guid BranchId)
        {
            DalDataSets.DataSetUserGroups myDataSet = new DalDataSets.DataSetUserGroups();

            string strSql = DalHerkulesSys.GetSQL("GetUserGroups", "SqlCommandsUsers");

            try
            {
                strSql = strSql.Replace("#fieldlist#", "*");
                // This method uses the same GetUserGroups template as GetUserGroups and
                // GetUserGroupById, narrowed here to one branch through @BranchId.
                strSql = strSql.Replace("#whereclause#", "WHERE BranchId = @BranchId");

                SqlCommand mySqlCommand = new SqlCommand(strSql, DalHerkulesSys.Connection);
                SqlDataAdapter myDataAdapter = new SqlDataAdapter(mySqlCommand);
                // The parameter is added after the adapter is built. This still works because the
                // adapter keeps this same command object as its SelectCommand.
                mySqlCommand.Parameters.AddWithValue("@BranchId", BranchId);
                myDataAdapter.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

                DalHerkulesSys.Connection.Open();
                myDataAdapter.Fill(myDataSet.UserGroups);
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return myDataSet;
        }

        public DalDataSets.DataSetUserGroups GetUserGroupsByUserId(Guid UserId)
        {
            DalDataSets.DataSetUserGroups myDataSet = new DalDataSets.DataSetUserGroups();

            string strSql = DalHerkulesSys.GetSQL("GetUsersUserGroups", "SqlCommandsUsers");

            try
            {
                // Only #fieldlist# is replaced. The filter comes from the GetUsersUserGroups text
                // itself, which receives @UserId below.
                strSql = strSql.Replace("#fieldlist#", "*");

                SqlCommand mySqlCommand = new SqlCommand(strSql, DalHerkulesSys.Connection);
                SqlDataAdapter myDataAdapter = new SqlDataAdapter(mySqlCommand);
                mySqlCommand.Parameters.AddWithValue("@UserId", UserId);
                myDataAdapter.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

                DalHerkulesSys.Connection.Open();
                myDataAdapter.Fill(myDataSet.UserGroups);
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return myDataSet;
        }

        public DalDataSets.DataSetUserGroups GetUserGroups()
        {
            DalDataSets.DataSetUserGroups myDataSet = new DalDataSets.DataSetUserGroups();

            string strSql = DalHerkulesSys.GetSQL("GetUserGroups", "SqlCommandsUsers");

            try
            {
                strSql = strSql.Replace("#fieldlist#", "*");
                // The empty replacement adds no filter, so every user group row is loaded.
                strSql = strSql.Replace("#whereclause#", "");

                SqlCommand mySqlCommand = new SqlCommand(strSql, DalHerkulesSys.Connection);
                SqlDataAdapter myDataAdapter = new SqlDataAdapter(mySqlCommand);
                myDataAdapter.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

                DalHerkulesSys.Connection.Open();
                myDataAdapter.Fill(myDataSet.UserGroups);
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return myDataSet;
        }

        public DalDataSets.DataSetUserGroups GetUsersByUserGroupId(Guid UserGroupId)
        {
            DalDataSets.DataSetUserGroups myDataSet = new DalDataSets.DataSetUserGroups();

            string strSql = DalHerkulesSys.GetSQL("GetUsersFromUserGroup", "SqlCommandsUsers");

            try
            {
                // The GetUsersFromUserGroup text needs only the field list, and its filter takes
                // @UserGroupId.
                strSql = strSql.Replace("#fieldlist#", "*");

                SqlCommand mySqlCommand = new SqlCommand(strSql, DalHerkulesSys.Connection);
                mySqlCommand.Parameters.AddWithValue("@UserGroupId", UserGroupId);
                SqlDataAdapter myDataAdapter = new SqlDataAdapter(mySqlCommand);
                myDataAdapter.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

                DalHerkulesSys.Connection.Open();
                // The rows are loaded into the UserGroups table of a DataSetUserGroups. AddWithKey
                // lets Fill add any returned columns that the table lacks, together with key
                // information.
                myDataAdapter.Fill(myDataSet.UserGroups);
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return myDataSet;
        }

		public DalDataSets.DataSetUserGroups GetUserGroupById(Guid UserGroupId)
		{
			DalDataSets.DataSetUserGroups myDataSet = new DalDataSets.DataSetUserGroups();

			string strSql = DalHerkulesSys.GetSQL("GetUserGroups", "SqlCommandsUsers");

			try
			{
				strSql = strSql.Replace("#fieldlist#", "*");
				// This filters by key, so an unknown id leaves the UserGroups table empty rather
				// than throwing.
				strSql = strSql.Replace("#whereclause#", "WHERE UserGroupId = @UserGroupId");

				SqlCommand mySqlCommand = new SqlCommand(strSql, DalHerkulesSys.Connection);
				mySqlCommand.Parameters.AddWithValue("@UserGroupId", UserGroupId);
				SqlDataAdapter myDataAdapter = new SqlDataAdapter(mySqlCommand);
				myDataAdapter.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

				DalHerkulesSys.Connection.Open();
				myDataAdapter.Fill(myDataSet.UserGroups);
			}
			finally
			{
				DalHerkulesSys.Connection.Close();
			}

			return myDataSet;
		}

		public DalDataSets.DataSetUsers GetUserById(Guid UserId)
		{
			DalDataSets.DataSetUsers myDataSet = new DalDataSets.DataSetUsers();

			try
			{
				// Here the SQL is fetched inside try, so a GetSQL failure also runs the finally
				// block. Closing a SqlConnection that was never opened does nothing.
				string strSql = DalHerkulesSys.GetSQL("GetUsers", "SqlCommandsUsers");

				strSql = strSql.Replace("#fieldlist#", "*");
				strSql = strSql.Replace("#whereclause#", "WHERE UserId = @UserId");

				SqlCommand mySqlCommand = new SqlCommand(strSql, DalHerkulesSys.Connection);
				mySqlCommand.Parameters.AddWithValue("@UserId", UserId);
				SqlDataAdapter myDataAdapter = new SqlDataAdapter(mySqlCommand);
				myDataAdapter.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

				DalHerkulesSys.Connection.Open();
				myDataAdapter.Fill(myDataSet.Users);
			}
			finally
			{
				DalHerkulesSys.Connection.Close();
			}

			return myDataSet;
		}

        public void CreateBranchesUserLink(Guid UserId, Guid BranchId)
        {
            // This inserts a single user-to-branch link. DeleteBranchesUserLink removes it again
            // with the same @UserId and @BranchId names.
            SqlCommand mySqlCommand = new SqlCommand(DalHerkulesSys.GetSQL("InsertBranchesUserLink", "SqlCommandsUsers"), DalHerkulesSys.Connection);

            try
            {
                mySqlCommand.Parameters.AddWithValue("@UserId", UserId);
                mySqlCommand.Parameters.AddWithValue("@BranchId", BranchId);

                DalHerkulesSys.Connection.Open();
                mySqlCommand.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        public void DeleteBranchesUserLink(Guid UserId, Guid BranchId)
        {
            // Both ids are bound, so the DeleteBranchesUserLink text can address the single link
            // between this user and this branch.
            SqlCommand mySqlCommand = new SqlCommand(DalHerkulesSys.GetSQL("DeleteBranchesUserLink", "SqlCommandsUsers"), DalHerkulesSys.Connection);

            try
            {
                mySqlCommand.Parameters.AddWithValue("@UserId", UserId);
                mySqlCommand.Parameters.AddWithValue("@BranchId", BranchId);

                DalHerkulesSys.Connection.Open();
                mySqlCommand.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        public void UpdateUser(Guid UserId, string LoginName, string Password, Guid AdressenId)
        {
            // The password is hashed on every update, so callers must pass the plain text. Passing
            // a value read back from the Password column would hash it a second time, and later
            // logins would no longer match.
            Password = EncodePassword(Password);

            SqlCommand mySqlCommand = new SqlCommand(DalHerkulesSys.GetSQL("UpdateUser", "SqlCommandsUsers"), DalHerkulesSys.Connection);

            try
            {
                mySqlCommand.Parameters.AddWithValue("@UserId", UserId);
                mySqlCommand.Parameters.AddWithValue("@LoginName", LoginName);
                mySqlCommand.Parameters.AddWithValue("@Password", Password);
                mySqlCommand.Parameters.AddWithValue("@AdressenId", AdressenId);
                mySqlCommand.Parameters.AddWithValue("@UpdateDatum", DateTime.Now);

                DalHerkulesSys.Connection.Open();
                mySqlCommand.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        public void UpdateUser(Guid UserId, string LoginName, string Password)
        {
            Password = EncodePassword(Password);

            SqlCommand mySqlCommand = new SqlCommand(DalHerkulesSys.GetSQL("UpdateUser", "SqlCommandsUsers"), DalHerkulesSys.Connection);

            try
            {
                mySqlCommand.Parameters.AddWithValue("@UserId", UserId);
                mySqlCommand.Parameters.AddWithValue("@LoginName", LoginName);
                mySqlCommand.Parameters.AddWithValue("@Password", Password);
                // This overload sends NULL for @AdressenId and shares the UpdateUser text with the
                // overload above.
                mySqlCommand.Parameters.AddWithValue("@AdressenId", DBNull.Value);
                mySqlCommand.Parameters.AddWithValue("@UpdateDatum", DateTime.Now);

                DalHerkulesSys.Connection.Open();
                mySqlCommand.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        public DalDataSets.DataSetUsers GetUsers()
        {
            DalDataSets.DataSetUsers myDataSet = new DalDataSets.DataSetUsers();

            string strSql = DalHerkulesSys.GetSQL("GetUsers", "SqlCommandsUsers");

            try
            {
                strSql = strSql.Replace("#fieldlist#", "*");
                strSql = strSql.Replace("#whereclause#", "");

                SqlCommand mySqlCommand = new SqlCommand(strSql, DalHerkulesSys.Connection);
                // No AddWithKey is set here, so the Users table keeps only the schema the typed
                // DataSetUsers already defines.
                SqlDataAdapter myDataAdapter = new SqlDataAdapter(mySqlCommand);

                DalHerkulesSys.Connection.Open();
                myDataAdapter.Fill(myDataSet.Users);
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return myDataSet;
        }

        public void DeleteUserFormPropertie(Guid userId, Guid formPropertiesId)
        {
            // The user id and the form properties id together identify the entry that
            // DeleteUserFormProperty targets.
            SqlCommand mySqlCommand = new SqlCommand(DalHerkulesSys.GetSQL("DeleteUserFormProperty", "SqlCommandsUsers"), DalHerkulesSys.Connection);

            try
            {
                mySqlCommand.Parameters.AddWithValue("@UserId", userId);
                mySqlCommand.Parameters.AddWithValue("@FormPropertiesId", formPropertiesId);

                DalHerkulesSys.Connection.Open();
                mySqlCommand.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        public Guid CreateUser(string loginName, string password, Guid adressenId)
        {
            // The plain password is replaced by its encoded form before binding, so only the
            // encoded value reaches the database. GetUserByLogin relies on this.
            password = EncodePassword(password);

            SqlCommand mySqlCommand = new SqlCommand(DalHerkulesSys.GetSQL("InsertUser", "SqlCommandsUsers"), DalHerkulesSys.Connection);

            // The new key is generated here and returned after the insert succeeds. A failed
            // insert throws before the return.
            Guid newUserId = Guid.NewGuid();

            try
            {
                mySqlCommand.Parameters.AddWithValue("@UserId", newUserId);
                mySqlCommand.Parameters.AddWithValue("@LoginName", loginName);
                mySqlCommand.Parameters.AddWithValue("@Password", password);
                mySqlCommand.Parameters.AddWithValue("@AdressenId", adressenId);
                mySqlCommand.Parameters.AddWithValue("@UpdateDatum", DateTime.Now);

                DalHerkulesSys.Connection.Open();
                mySqlCommand.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return newUserId;
        }

        public Guid CreateUser(string loginName, string password)
        {
            password = EncodePassword(password);

            SqlCommand mySqlCommand = new SqlCommand(DalHerkulesSys.GetSQL("InsertUser", "SqlCommandsUsers"), DalHerkulesSys.Connection);

            Guid newUserId = Guid.NewGuid();

            try
            {
                mySqlCommand.Parameters.AddWithValue("@UserId", newUserId);
                mySqlCommand.Parameters.AddWithValue("@LoginName", loginName);
                mySqlCommand.Parameters.AddWithValue("@Password", password);
                // When no address is given, @AdressenId is sent as SQL NULL, using the same
                // InsertUser text as the overload above.
                mySqlCommand.Parameters.AddWithValue("@AdressenId", DBNull.Value);
                mySqlCommand.Parameters.AddWithValue("@UpdateDatum", DateTime.Now);

                DalHerkulesSys.Connection.Open();
                mySqlCommand.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return newUserId;
        }

        public DalDataSets.DataSetUsers GetUsersByBranchId(Guid branchId)
        {
            DalDataSets.DataSetUsers myDataSet = new DalDataSets.DataSetUsers();

            string strSql = DalHerkulesSys.GetSQL("GetUsersFromBranches", "SqlCommandsUsers");

            try
            {
                // Only #fieldlist# is replaced. The GetUsersFromBranches text filters by @BranchId
                // itself.
                strSql = strSql.Replace("#fieldlist#", "*");

                SqlCommand mySqlCommand = new SqlCommand(strSql, DalHerkulesSys.Connection);
                SqlDataAdapter myDataAdapter = new SqlDataAdapter(mySqlCommand);
                mySqlCommand.Parameters.AddWithValue("@BranchId", branchId);
                myDataAdapter.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

                DalHerkulesSys.Connection.Open();
                myDataAdapter.Fill(myDataSet.Users);
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return myDataSet;
        }

        public string GetUserFormPropertie(Guid userId, Guid formPropertiesId)
        {
            DalDataSets.DataSetUsersFormsProperties myDataSet = new DalDataSets.DataSetUsersFormsProperties();
            string strSql = DalHerkulesSys.GetSQL("GetUserFormProperties", "SqlCommandsUsers");

            try
            {
                strSql = strSql.Replace("#fieldlist#", "*");
                // The filter pairs one user with one form properties id. Both are passed as
                // parameters rather than spliced into the text.
                strSql = strSql.Replace("#whereclause#", "WHERE UserId=@UserId AND FormPropertiesId=@FormPropertiesId");

                SqlCommand mySqlCommand = new SqlCommand(strSql, DalHerkulesSys.Connection);
                SqlDataAdapter myDataAdapter = new SqlDataAdapter(mySqlCommand);
                mySqlCommand.Parameters.AddWithValue("@UserId", userId);
                mySqlCommand.Parameters.AddWithValue("@FormPropertiesId", formPropertiesId);
                myDataAdapter.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

                DalHerkulesSys.Connection.Open();
                myDataAdapter.Fill(myDataSet.UsersFormsProperties);
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return "";
        }

        public void DeleteUser(Guid userId)
        {
            SqlCommand mySqlCommand = new SqlCommand(DalHerkulesSys.GetSQL("DeleteUser", "SqlCommandsUsers"), DalHerkulesSys.Connection);

            try
            {
                mySqlCommand.Parameters.AddWithValue("@UserId", userId);

                DalHerkulesSys.Connection.Open();
                mySqlCommand.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        public void UpdateUserFormProperty(Guid userId, Guid formPropertiesId, string dataStream)
        {
            SqlCommand mySqlCommand = new SqlCommand(DalHerkulesSys.GetSQL("UpdateUserFormProperty", "SqlCommandsUsers"), DalHerkulesSys.Connection);

            try
            {
                mySqlCommand.Parameters.AddWithValue("@UserId", userId);
                mySqlCommand.Parameters.AddWithValue("@FormPropertiesId", formPropertiesId);
                // dataStream is stored exactly as given. The caller decides whether a row exists
                // and so whether to call this method or CreateUserFormProperty, and both bind the
                // same four parameters.
                mySqlCommand.Parameters.AddWithValue("@DataStream", dataStream);
                mySqlCommand.Parameters.AddWithValue("@UpdateDatum", DateTime.Now);

                DalHerkulesSys.Connection.Open();
                mySqlCommand.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        public void CreateUserFormProperty(Guid userId, Guid formPropertiesId, string dataStream)
        {
            SqlCommand mySqlCommand = new SqlCommand(DalHerkulesSys.GetSQL("InsertUserFormProperty", "SqlCommandsUsers"), DalHerkulesSys.Connection);

            try
            {
                mySqlCommand.Parameters.AddWithValue("@UserId", userId);
                mySqlCommand.Parameters.AddWithValue("@FormPropertiesId", formPropertiesId);
                // This binds the same values as UpdateUserFormProperty but runs
                // InsertUserFormProperty, for a user and form pair that has no stored entry yet.
                mySqlCommand.Parameters.AddWithValue("@DataStream", dataStream);
                mySqlCommand.Parameters.AddWithValue("@UpdateDatum", DateTime.Now);

                DalHerkulesSys.Connection.Open();
                mySqlCommand.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        public DalDataSets.DataSetUsers GetUserByLogin(string loginName, string password)
        {
            // The plain password is encoded first, so it can equal the Password column that
            // CreateUser or UpdateUser wrote.
            password = EncodePassword(password);

            DalDataSets.DataSetUsers myDataSet = new DalDataSets.DataSetUsers();

            string strSql = DalHerkulesSys.GetSQL("GetUsers", "SqlCommandsUsers");

            try
            {
                strSql = strSql.Replace("#fieldlist#", "*");
                // UPPER on both sides makes the login name match regardless of case, so "Admin"
                // finds "ADMIN", while the encoded password must match exactly. When nothing
                // matches, the Users table stays empty.
                strSql = strSql.Replace("#whereclause#", "WHERE UPPER(LoginName) = UPPER(@LoginName) AND Password = @Password");

                SqlCommand mySqlCommand = new SqlCommand(strSql, DalHerkulesSys.Connection);
                SqlDataAdapter myDataAdapter = new SqlDataAdapter(mySqlCommand);
                mySqlCommand.Parameters.AddWithValue("@LoginName", loginName);
                mySqlCommand.Parameters.AddWithValue("@Password", password);
                myDataAdapter.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

                DalHerkulesSys.Connection.Open();
                myDataAdapter.Fill(myDataSet.Users);
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return myDataSet;
        }

        /// <summary>
        /// This method computes the SHA-1 digest of the password's UTF-8 bytes and decodes those 20
        /// digest bytes back as UTF-8 text. For example, "abc" gives 3 input bytes and always the
        /// same 20-byte digest, so equal passwords produce equal strings at write and login time. A
        /// null password makes GetBytes throw ArgumentNullException before any SQL runs.
        /// </summary>
        private string EncodePassword(string password)
        {
            SHA1Managed sha = new SHA1Managed();
            UTF8Encoding encoding = new UTF8Encoding();

            byte[] hash = sha.ComputeHash(encoding.GetBytes(password));
            return encoding.GetString(hash);
        }
    }
}
