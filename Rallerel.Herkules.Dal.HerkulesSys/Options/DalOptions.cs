/*
 * Data-access layer for option records in SQL Server: global options, the per-user, per-terminal
 * and per-computer option lists, and the value links that tie an option to a branch, user,
 * terminal, computer or module. Each method that reaches the database gets its SQL text by key
 * from DalHerkulesSys.GetSQL in the "SqlCommandsOptions" section, binds its arguments as named
 * parameters, and runs the text on the single DalHerkulesSys.Connection. It opens that connection
 * just before running and closes it in a finally block. Write methods call ExecuteNonQuery and
 * return nothing; read methods rewrite placeholders in the template ("#fieldlist#" always,
 * "#whereclause#" in most) and fill one table of a typed DataSet. Because the connection is shared
 * and each call opens it itself, calls must not overlap: SqlConnection.Open throws
 * InvalidOperationException when the connection is already open.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Rallerel.Herkules.Dal.IHerkulesSys.Options;

namespace Rallerel.Herkules.Dal.HerkulesSys.Options
{
    using DataSets = Rallerel.Herkules.Dal.IHerkulesSys.DataSets;

    /// <summary>
    /// DalOptions declares no fields. The SQL lookup and the connection it uses are both static
    /// members of DalHerkulesSys, so every instance works on the same connection and the empty
    /// constructor has nothing to set up.
    /// </summary>
    public class DalOptions : IDalOptions
    {
        //Constructeur Constructor
        public DalOptions()
        {
        }

        #region Méthodes d'ajout

        /// <summary>
        /// Ajout d'une nouvelle option globale
        /// </summary>  
        public void CreateOption(Guid optionId, string title, string defaultValue, string dataTypeName, Guid categorieId)
        {
            // Inserts one global option row with the "InsertOption" statement. The command is
            // bound to the shared connection while that connection is still closed, which
            // SqlCommand allows as long as the connection is open by the time ExecuteNonQuery
            // runs.
            SqlCommand cmdCreateClientProfil = new SqlCommand(DalHerkulesSys.GetSQL("InsertOption", "SqlCommandsOptions"), DalHerkulesSys.Connection);
            // Everything after the command is created sits inside try, so the finally Close runs
            // whether parameter binding, Open or execution fails. The exception itself is not
            // caught and reaches the caller.
            try
            {
                // SqlClient binds parameters by name, so the order of these AddWithValue calls
                // need not follow the order of the markers in the SQL text; here @CategorieId is
                // added before @DefaultValue without effect.
                cmdCreateClientProfil.Parameters.AddWithValue("@OptionId", optionId);
                // AddWithValue infers the SQL type from the CLR value: Guid becomes
                // uniqueidentifier and string becomes nvarchar. A null title leaves the parameter
                // value null rather than DBNull.Value. SqlClient treats such a parameter as not
                // supplied, so execution fails with a SqlException instead of storing NULL; the
                // same holds for defaultValue and dataTypeName.
                cmdCreateClientProfil.Parameters.AddWithValue("@Title", title);
                cmdCreateClientProfil.Parameters.AddWithValue("@CategorieId", categorieId);
                cmdCreateClientProfil.Parameters.AddWithValue("@DefaultValue", defaultValue);
                cmdCreateClientProfil.Parameters.AddWithValue("@DataTypeName", dataTypeName);
                // The timestamp is the local time of the machine running this code, read while
                // parameters are built, not the database server's clock.
                cmdCreateClientProfil.Parameters.AddWithValue("@UpdateDatum", System.DateTime.Now);
                // Open comes after all parameters are set, so the connection stays open only for
                // the execution. If the connection is already open, Open throws, and the finally
                // below still runs Close.
                DalHerkulesSys.Connection.Open();

                // Key or constraint violations, if the table defines any, surface here as a
                // SqlException, which propagates once the finally has closed the connection.
                cmdCreateClientProfil.ExecuteNonQuery();
            }
            finally
            {
                // Closing puts the shared connection back into the closed state that the next
                // method expects before it calls Open. Close on an already closed SqlConnection
                // does not throw, so this line also runs cleanly when Open failed.
                DalHerkulesSys.Connection.Close();
            }
        }

        /// <summary>
        /// Ajout d'une nouvelle option Utilisateurs
        /// </summary>
        public void CreateUserOption(Guid useroptionsId, Guid optionId)
        {
            // Adds a row pairing an entry id with an option through "InsertUserOptions". It
            // follows the same create, bind, open, execute, close sequence as CreateOption, with
            // only two Guid parameters and no timestamp.
            SqlCommand cmdCreateClientProfil = new SqlCommand(DalHerkulesSys.GetSQL("InsertUserOptions", "SqlCommandsOptions"), DalHerkulesSys.Connection);
            try
            {
                // The parameter name @UserOptionsId must match the marker in the stored statement
                // text exactly; renaming either side makes the bind fail at execution.
                cmdCreateClientProfil.Parameters.AddWithValue("@UserOptionsId", useroptionsId);
                cmdCreateClientProfil.Parameters.AddWithValue("@OptionId", optionId);
                DalHerkulesSys.Connection.Open();

                // The affected-row count that ExecuteNonQuery returns is discarded, so the caller
                // learns of a problem only through an exception.
                cmdCreateClientProfil.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        /// <summary>
        /// asjout d'une terminaloption
        /// </summary>
        public void CreateTerminalOption(Guid terminaloptionsId, Guid optionId)
        {
            // Terminal counterpart of CreateUserOption: the statement key is
            // "InsertTerminalOptions" and the id is bound as @TerminalOptionsId.
            SqlCommand cmdCreateClientProfil = new SqlCommand(DalHerkulesSys.GetSQL("InsertTerminalOptions", "SqlCommandsOptions"), DalHerkulesSys.Connection);
            try
            {
                cmdCreateClientProfil.Parameters.AddWithValue("@TerminalOptionsId", terminaloptionsId);
                cmdCreateClientProfil.Parameters.AddWithValue("@OptionId", optionId);
                // As in the other methods, the connection is opened only after binding, so a
                // failure while binding leaves it closed.
                DalHerkulesSys.Connection.Open();

                cmdCreateClientProfil.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }


        /// <summary>
        /// Ajout d'une nouvelle option Ordinateur
        /// </summary>
        public void CreateComputerOption(Guid computeroptionsId, Guid optionId)
        {
            // Computer counterpart of CreateUserOption, using "InsertComputerOptions" and
            // @ComputerOptionsId; the bind-then-open order is the same.
            SqlCommand cmdCreateClientProfil = new SqlCommand(DalHerkulesSys.GetSQL("InsertComputerOptions", "SqlCommandsOptions"), DalHerkulesSys.Connection);
            try
            {
                cmdCreateClientProfil.Parameters.AddWithValue("@ComputerOptionsId", computeroptionsId);
                cmdCreateClientProfil.Parameters.AddWithValue("@OptionId", optionId);
                DalHerkulesSys.Connection.Open();
                cmdCreateClientProfil.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        /// <summary>
        /// Ajout d'une nouvelle option BranchesGlobalOptions
        /// </summary>
        public void CreateBranchOptionLink(Guid branchId, Guid optionId, string dataValue)
        {
            // Stores a per-branch value for an option through the key "InsertBrancheGlobalOption",
            // spelled as it must appear in the SQL source. The value travels as a string, like the
            // default value in CreateOption, and nothing here checks it against the option's
            // dataTypeName.
            SqlCommand cmdCreateClientProfil = new SqlCommand(DalHerkulesSys.GetSQL("InsertBrancheGlobalOption", "SqlCommandsOptions"), DalHerkulesSys.Connection);
            try
            {
                cmdCreateClientProfil.Parameters.AddWithValue("@OptionId", optionId);
                cmdCreateClientProfil.Parameters.AddWithValue("@BranchId", branchId);
                cmdCreateClientProfil.Parameters.AddWithValue("@DataValue", dataValue);
                // Each link insert stamps @UpdateDatum with the current local time; the update
                // methods below stamp it again, so the column follows the last write made through
                // this class.
                cmdCreateClientProfil.Parameters.AddWithValue("@UpdateDatum", System.DateTime.Now);
                DalHerkulesSys.Connection.Open();
                cmdCreateClientProfil.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        /// <summary>
        /// Ajout d'une nouvelle option Computer
        /// </summary>
        public void CreateComputerOptionLink(Guid computerId, Guid optionId, string dataValue)
        {
            // Same shape as CreateBranchOptionLink for a computer, with the key
            // "InsertComputerOptionLinks" and @ComputerId in place of @BranchId.
            SqlCommand cmdCreateClientProfil = new SqlCommand(DalHerkulesSys.GetSQL("InsertComputerOptionLinks", "SqlCommandsOptions"), DalHerkulesSys.Connection);
            try
            {
                cmdCreateClientProfil.Parameters.AddWithValue("@OptionId", optionId);
                cmdCreateClientProfil.Parameters.AddWithValue("@ComputerId", computerId);
                // A null dataValue is not turned into DBNull, so it makes execution fail rather
                // than store an empty value; an empty string is sent as an ordinary value.
                cmdCreateClientProfil.Parameters.AddWithValue("@DataValue", dataValue);
                cmdCreateClientProfil.Parameters.AddWithValue("@UpdateDatum", System.DateTime.Now);
                DalHerkulesSys.Connection.Open();

                cmdCreateClientProfil.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        /// <summary>
        /// Ajout d'une nouvelle option Utilisateur
        /// </summary>
        public void CreateUserOptionLink(Guid userId, Guid optionId, string dataValue)
        {
            // User form of the option-value link, using "InsertUserOptionLinks" with @UserId,
            // @OptionId, @DataValue and a fresh @UpdateDatum.
            SqlCommand cmdCreateClientProfil = new SqlCommand(DalHerkulesSys.GetSQL("InsertUserOptionLinks", "SqlCommandsOptions"), DalHerkulesSys.Connection);
            try
            {
                cmdCreateClientProfil.Parameters.AddWithValue("@OptionId", optionId);
                cmdCreateClientProfil.Parameters.AddWithValue("@UserId", userId);
                cmdCreateClientProfil.Parameters.AddWithValue("@DataValue", dataValue);
                cmdCreateClientProfil.Parameters.AddWithValue("@UpdateDatum", System.DateTime.Now);
                DalHerkulesSys.Connection.Open();
                cmdCreateClientProfil.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        /// <summary>
        /// Ajout d'une nouvelle option Terminal
        /// </summary>
        public void CreateTerminalOptionLink(Guid terminalId, Guid optionId, string dataValue)
        {
            // Terminal form of the option-value link, using "InsertTerminalOptionLinks"; apart
            // from the id parameter name it binds exactly what the computer and user versions
            // bind.
            SqlCommand cmdCreateClientProfil = new SqlCommand(DalHerkulesSys.GetSQL("InsertTerminalOptionLinks", "SqlCommandsOptions"), DalHerkulesSys.Connection);
            try
            {
                cmdCreateClientProfil.Parameters.AddWithValue("@OptionId", optionId);
                cmdCreateClientProfil.Parameters.AddWithValue("@TerminalId", terminalId);
                cmdCreateClientProfil.Parameters.AddWithValue("@DataValue", dataValue);
                cmdCreateClientProfil.Parameters.AddWithValue("@UpdateDatum", System.DateTime.Now);
                DalHerkulesSys.Connection.Open();

                cmdCreateClientProfil.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        /// <summary>
        /// Ajout d'une nouvelle option Module
        /// </summary>
        public void CreateModuleOptionLink(Guid moduleId, Guid optionId)
        {
            // Links a module to an option through "InsertModuleOptionLink". Unlike the other link
            // inserts it carries no value and no timestamp, only the two ids.
            SqlCommand cmdCreateClientProfil = new SqlCommand(DalHerkulesSys.GetSQL("InsertModuleOptionLink", "SqlCommandsOptions"), DalHerkulesSys.Connection);
            try
            {
                cmdCreateClientProfil.Parameters.AddWithValue("@OptionId", optionId);
                cmdCreateClientProfil.Parameters.AddWithValue("@ModuleId", moduleId);
                DalHerkulesSys.Connection.Open();

                cmdCreateClientProfil.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }
        #endregion

        #region Méthodes modification
        /// <summary>
        /// Modification d'une option globale
        /// </summary>
        public void UpdateOption(Guid optionId, string title, string defaultValue, string dataTypeName, Guid categorieId)
        {
            // Rewrites a global option through "UpdateOption" with the same six parameters as
            // CreateOption; @UpdateDatum is set to the current time on every call.
            SqlCommand cmdCreateClientProfil = new SqlCommand(DalHerkulesSys.GetSQL("UpdateOption", "SqlCommandsOptions"), DalHerkulesSys.Connection);
            try
            {
                // Whatever row count the statement reports is discarded, so an optionId that
                // matches no row returns normally with nothing changed.
                cmdCreateClientProfil.Parameters.AddWithValue("@OptionId", optionId);
                cmdCreateClientProfil.Parameters.AddWithValue("@Title", title);
                cmdCreateClientProfil.Parameters.AddWithValue("@CategorieId", categorieId);
                cmdCreateClientProfil.Parameters.AddWithValue("@DefaultValue", defaultValue);
                cmdCreateClientProfil.Parameters.AddWithValue("@DataTypeName", dataTypeName);
                cmdCreateClientProfil.Parameters.AddWithValue("@UpdateDatum", System.DateTime.Now);
                // A null title, defaultValue or dataTypeName fails here, as in CreateOption,
                // instead of clearing the column.
                DalHerkulesSys.Connection.Open();

                cmdCreateClientProfil.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        /// <summary>
        /// Modification d'une option Utilisateurs
        /// </summary>
        public void UpdateUserOption(Guid useroptionsId, Guid optionId)
        {
            // Takes the same two ids as CreateUserOption. Which of them identifies the row and
            // which is written is decided by the stored "UpdateUserOption" text, not by this
            // method.
            SqlCommand cmdCreateClientProfil = new SqlCommand(DalHerkulesSys.GetSQL("UpdateUserOption", "SqlCommandsOptions"), DalHerkulesSys.Connection);
            try
            {
                cmdCreateClientProfil.Parameters.AddWithValue("@UserOptionsId", useroptionsId);
                cmdCreateClientProfil.Parameters.AddWithValue("@OptionId", optionId);
                DalHerkulesSys.Connection.Open();
                // If the statement matches nothing, the discarded row count is the only trace of
                // it, and the method returns as if it had succeeded.
                cmdCreateClientProfil.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        /// <summary>
        /// Modification d'une terminaloption
        /// </summary>
        public void UpdateTerminalOption(Guid terminaloptionsId, Guid optionId)
        {
            // Terminal counterpart of UpdateUserOption, with the key "UpdateTerminalOption" and
            // @TerminalOptionsId.
            SqlCommand cmdCreateClientProfil = new SqlCommand(DalHerkulesSys.GetSQL("UpdateTerminalOption", "SqlCommandsOptions"), DalHerkulesSys.Connection);
            try
            {
                cmdCreateClientProfil.Parameters.AddWithValue("@TerminalOptionsId", terminaloptionsId);
                cmdCreateClientProfil.Parameters.AddWithValue("@OptionId", optionId);
                DalHerkulesSys.Connection.Open();
                cmdCreateClientProfil.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        /// <summary>
        /// Modification d'une option Ordinateur
        /// </summary>
        public void UpdateComputerOption(Guid computeroptionsId, Guid optionId)
        {
            // Computer counterpart of UpdateUserOption, with the key "UpdateComputerOption" and
            // @ComputerOptionsId.
            SqlCommand cmdCreateClientProfil = new SqlCommand(DalHerkulesSys.GetSQL("UpdateComputerOption", "SqlCommandsOptions"), DalHerkulesSys.Connection);
            try
            {
                cmdCreateClientProfil.Parameters.AddWithValue("@ComputerOptionsId", computeroptionsId);
                cmdCreateClientProfil.Parameters.AddWithValue("@OptionId", optionId);
                DalHerkulesSys.Connection.Open();
                cmdCreateClientProfil.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        /// <summary>
        /// Modification d'une option Computer
        /// </summary>
        public void UpdateComputerOptionLink(Guid computerId, Guid optionId, string dataValue)
        {
            // Changes the stored value of a computer's option link through
            // "UpdateComputerOptionLinks". The pair of computerId and optionId is what the
            // statement can use to find the row, and @UpdateDatum is refreshed.
            SqlCommand cmdCreateClientProfil = new SqlCommand(DalHerkulesSys.GetSQL("UpdateComputerOptionLinks", "SqlCommandsOptions"), DalHerkulesSys.Connection);
            try
            {
                cmdCreateClientProfil.Parameters.AddWithValue("@OptionId", optionId);
                cmdCreateClientProfil.Parameters.AddWithValue("@ComputerId", computerId);
                cmdCreateClientProfil.Parameters.AddWithValue("@DataValue", dataValue);
                // The timestamp is taken when the parameter is added, just before Open, so it
                // records the time of this call, not the time the row is committed.
                cmdCreateClientProfil.Parameters.AddWithValue("@UpdateDatum", System.DateTime.Now);
                DalHerkulesSys.Connection.Open();
                cmdCreateClientProfil.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        /// <summary>
        /// Modification d'une option Terminal
        /// </summary>
        public void UpdateTerminalOptionLink(Guid terminalId, Guid optionId, string dataValue)
        {
            // Terminal version of UpdateComputerOptionLink, using "UpdateTerminalOptionLinks" and
            // the pair of terminalId and optionId.
            SqlCommand cmdCreateClientProfil = new SqlCommand(DalHerkulesSys.GetSQL("UpdateTerminalOptionLinks", "SqlCommandsOptions"), DalHerkulesSys.Connection);
            try
            {
                cmdCreateClientProfil.Parameters.AddWithValue("@OptionId", optionId);
                cmdCreateClientProfil.Parameters.AddWithValue("@TerminalId", terminalId);
                cmdCreateClientProfil.Parameters.AddWithValue("@DataValue", dataValue);
                cmdCreateClientProfil.Parameters.AddWithValue("@UpdateDatum", System.DateTime.Now);
                DalHerkulesSys.Connection.Open();

                cmdCreateClientProfil.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        /// <summary>
        /// Modification d'une option Utilisateur
        /// </summary>
        public void UpdateUserOptionLink(Guid userId, Guid optionId, string dataValue)
        {
            // User version of UpdateComputerOptionLink, using "UpdateUserOptionLinks" and the pair
            // of userId and optionId.
            SqlCommand cmdCreateClientProfil = new SqlCommand(DalHerkulesSys.GetSQL("UpdateUserOptionLinks", "SqlCommandsOptions"), DalHerkulesSys.Connection);
            try
            {
                cmdCreateClientProfil.Parameters.AddWithValue("@OptionId", optionId);
                cmdCreateClientProfil.Parameters.AddWithValue("@UserId", userId);
                cmdCreateClientProfil.Parameters.AddWithValue("@DataValue", dataValue);
                cmdCreateClientProfil.Parameters.AddWithValue("@UpdateDatum", System.DateTime.Now);
                DalHerkulesSys.Connection.Open();

                cmdCreateClientProfil.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        /// <summary>
        /// Modification d'une option BranchesGlobalOptions
        /// </summary>
        public void UpdateBranchOptionLink(Guid branchId, Guid optionId, string dataValue)
        {
            // Branch version of the value update, using the key "UpdateBrancheGlobalOption", which
            // is spelled like its insert and delete counterparts.
            SqlCommand cmdCreateClientProfil = new SqlCommand(DalHerkulesSys.GetSQL("UpdateBrancheGlobalOption", "SqlCommandsOptions"), DalHerkulesSys.Connection);
            try
            {
                cmdCreateClientProfil.Parameters.AddWithValue("@OptionId", optionId);
                cmdCreateClientProfil.Parameters.AddWithValue("@BranchId", branchId);
                cmdCreateClientProfil.Parameters.AddWithValue("@DataValue", dataValue);
                cmdCreateClientProfil.Parameters.AddWithValue("@UpdateDatum", System.DateTime.Now);
                DalHerkulesSys.Connection.Open();
                cmdCreateClientProfil.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        #endregion

        #region Méthodes de suppression

        /// <summary>
        /// supression d'une option globale
        /// </summary>  
        public void DeleteOption(Guid optionId)
        {
            // Removes a global option by id through "DeleteOption". Only this single statement
            // runs, with no transaction around it, so anything that happens to rows referencing
            // the option is up to that SQL and the schema.
            SqlCommand cmdCreateClientProfil = new SqlCommand(DalHerkulesSys.GetSQL("DeleteOption", "SqlCommandsOptions"), DalHerkulesSys.Connection);
            try
            {
                cmdCreateClientProfil.Parameters.AddWithValue("@OptionId", optionId);
                DalHerkulesSys.Connection.Open();

                // A foreign-key refusal or any other database error surfaces here as a
                // SqlException; a missing row is not reported, because the row count is discarded.
                cmdCreateClientProfil.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        /// <summary>
        /// Supression d'une option Utilisateurs
        /// </summary>
        public void DeleteUserOption(Guid useroptionsId)
        {
            // Deletes by @UserOptionsId alone through "DeleteUserOptions"; the option id is not
            // needed to find the row.
            SqlCommand cmdCreateClientProfil = new SqlCommand(DalHerkulesSys.GetSQL("DeleteUserOptions", "SqlCommandsOptions"), DalHerkulesSys.Connection);
            try
            {
                cmdCreateClientProfil.Parameters.AddWithValue("@UserOptionsId", useroptionsId);
                DalHerkulesSys.Connection.Open();

                cmdCreateClientProfil.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        /// <summary>
        /// Supression d'une terminaloption
        /// </summary>
        public void DeleteTerminalOption(Guid terminaloptionsId)
        {
            // Terminal counterpart of DeleteUserOption, using "DeleteTerminalOptions" and
            // @TerminalOptionsId.
            SqlCommand cmdCreateClientProfil = new SqlCommand(DalHerkulesSys.GetSQL("DeleteTerminalOptions", "SqlCommandsOptions"), DalHerkulesSys.Connection);
            try
            {
                cmdCreateClientProfil.Parameters.AddWithValue("@TerminalOptionsId", terminaloptionsId);
                DalHerkulesSys.Connection.Open();

                cmdCreateClientProfil.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        /// <summary>
        /// Supression d'une option Ordinateur
        /// </summary>
        public void DeleteComputerOption(Guid computeroptionsId)
        {
            // Computer counterpart of DeleteUserOption, using "DeleteComputerOptions" and
            // @ComputerOptionsId.
            SqlCommand cmdCreateClientProfil = new SqlCommand(DalHerkulesSys.GetSQL("DeleteComputerOptions", "SqlCommandsOptions"), DalHerkulesSys.Connection);
            try
            {
                cmdCreateClientProfil.Parameters.AddWithValue("@ComputerOptionsId", computeroptionsId);
                DalHerkulesSys.Connection.Open();
                cmdCreateClientProfil.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        /// <summary>
        /// Supression d'une option Terminal
        /// </summary>
        public void DeleteTerminalOptionLink(Guid terminalId, Guid optionId)
        {
            // Removes one terminal-option link, found by the pair of terminalId and optionId,
            // through "DeleteTerminalOptionLinks".
            SqlCommand cmdCreateClientProfil = new SqlCommand(DalHerkulesSys.GetSQL("DeleteTerminalOptionLinks", "SqlCommandsOptions"), DalHerkulesSys.Connection);
            try
            {
                // Here the owner id is bound before @OptionId, the reverse of the insert methods;
                // this makes no difference because SqlClient matches parameters by name.
                cmdCreateClientProfil.Parameters.AddWithValue("@TerminalId", terminalId);
                cmdCreateClientProfil.Parameters.AddWithValue("@OptionId", optionId);
                DalHerkulesSys.Connection.Open();

                cmdCreateClientProfil.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        /// <summary>
        /// Supression d'une option Module
        /// </summary>
        public void DeleteModuleOptionLink(Guid moduleId, Guid optionId)
        {
            // Removes a module-option link through "DeleteModuleOptionLink", the counterpart of
            // CreateModuleOptionLink, using the same two ids.
            SqlCommand cmdCreateClientProfil = new SqlCommand(DalHerkulesSys.GetSQL("DeleteModuleOptionLink", "SqlCommandsOptions"), DalHerkulesSys.Connection);
            try
            {
                cmdCreateClientProfil.Parameters.AddWithValue("@ModuleId", moduleId);
                cmdCreateClientProfil.Parameters.AddWithValue("@OptionId", optionId);
                DalHerkulesSys.Connection.Open();

                cmdCreateClientProfil.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        /// <summary>
        /// Supression d'une option Computer
        /// </summary>
        public void DeleteComputerOptionLink(Guid computerId, Guid optionId)
        {
            // Removes one computer-option link found by computerId and optionId through
            // "DeleteComputerOptionLinks".
            SqlCommand cmdCreateClientProfil = new SqlCommand(DalHerkulesSys.GetSQL("DeleteComputerOptionLinks", "SqlCommandsOptions"), DalHerkulesSys.Connection);
            try
            {
                cmdCreateClientProfil.Parameters.AddWithValue("@ComputerId", computerId);
                cmdCreateClientProfil.Parameters.AddWithValue("@OptionId", optionId);
                DalHerkulesSys.Connection.Open();
                cmdCreateClientProfil.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        /// <summary>
        /// Supression d'une option BranchesGlobalOptions
        /// </summary>
        public void DeleteBranchOptionLink(Guid branchId, Guid optionId)
        {
            // Removes one branch-option value through "DeleteBrancheGlobalOption", keyed by
            // branchId and optionId.
            SqlCommand cmdCreateClientProfil = new SqlCommand(DalHerkulesSys.GetSQL("DeleteBrancheGlobalOption", "SqlCommandsOptions"), DalHerkulesSys.Connection);
            try
            {
                cmdCreateClientProfil.Parameters.AddWithValue("@BranchId", branchId);
                cmdCreateClientProfil.Parameters.AddWithValue("@OptionId", optionId);
                DalHerkulesSys.Connection.Open();
                cmdCreateClientProfil.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        /// <summary>
        /// Supression d'une option Utilisateur
        /// </summary>
        public void DeleteUserOptionLink(Guid userId, Guid optionId)
        {
            // Removes one user-option link found by userId and optionId through
            // "DeleteUserOptionLinks".
            SqlCommand cmdCreateClientProfil = new SqlCommand(DalHerkulesSys.GetSQL("DeleteUserOptionLinks", "SqlCommandsOptions"), DalHerkulesSys.Connection);
            try
            {
                cmdCreateClientProfil.Parameters.AddWithValue("@UserId", userId);
                cmdCreateClientProfil.Parameters.AddWithValue("@OptionId", optionId); 
                DalHerkulesSys.Connection.Open();

                cmdCreateClientProfil.ExecuteNonQuery();
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }
        }

        #endregion

        #region Méthodes de réceptions 
        /// <summary>
        /// Obention de la liste de toutes les options dans un dataset options
        /// </summary>
        public DataSets.DataSetOptions GetAllOptions()
        {
            // The typed DataSet is created before try and returned after finally. If Fill throws,
            // the exception propagates and no DataSet is returned.
            DataSets.DataSetOptions ds = new DataSets.DataSetOptions();
            // GetSQL runs before the try, so a failure there skips the finally; the connection has
            // not been opened yet, so there is nothing to close.
            string sSQL = DalHerkulesSys.GetSQL("GetOptions", "SqlCommandsOptions");
            try
            {
                // The template carries text markers. Replacing "#fieldlist#" with "*" requests
                // every column the query produces.
                sSQL = sSQL.Replace("#fieldlist#", "*");
                // An empty replacement removes the filter, so every row comes back. For instance,
                // a template such as "SELECT #fieldlist# FROM T #whereclause#" would become
                // "SELECT * FROM T ".
                sSQL = sSQL.Replace("#whereclause#", "");

                // Only constant text is spliced into the SQL in these read methods;
                // caller-supplied values are always bound as parameters.
                SqlCommand cmd = new SqlCommand(sSQL, DalHerkulesSys.Connection);

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                // AddWithKey makes Fill add any missing columns and the primary-key information
                // from the result schema. Where the table has a primary key, a later row with the
                // same key value overwrites an earlier one instead of adding a second row.
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                // Fill leaves a connection in the state it finds it. Because the connection is
                // opened here, Fill does not close it, and the finally below does.
                DalHerkulesSys.Connection.Open();
                // An empty result leaves the Options table with no rows; the DataSet is still
                // returned, never null.
                da.Fill(ds.Options);
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return ds;
        }

        /// <summary>
        /// Obention d'une liste d'options dans un dataset options à l'aide d'une optionId
        /// </summary>
        public DataSets.DataSetOptions GetOptionById(Guid optionId)
        {
            // Same flow as GetAllOptions on the same "GetOptions" template, narrowed to one option
            // id.
            DataSets.DataSetOptions ds = new DataSets.DataSetOptions();
            string sSQL = DalHerkulesSys.GetSQL("GetOptions", "SqlCommandsOptions");

            try
            {
                sSQL = sSQL.Replace("#fieldlist#", "*");
                // With the filter substituted, the example template would read "SELECT * FROM T
                // WHERE OptionId = @OptionId". The Options table holds the matching rows, or none
                // if the id is unknown.
                sSQL = sSQL.Replace("#whereclause#", "WHERE OptionId = @OptionId");

                SqlCommand cmd = new SqlCommand(sSQL, DalHerkulesSys.Connection);
                // The parameter name must match the "@OptionId" written into the substituted
                // clause just above.
                cmd.Parameters.AddWithValue("@OptionId", optionId);

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                DalHerkulesSys.Connection.Open();
                da.Fill(ds.Options);
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return ds;
        }

        /// <summary>
        /// Obtention d'un user option à l'aide d'un optionId
        /// </summary>
        public DataSets.DataSetOptions GetUserOptionByOptionId(Guid optionId)
        {
            // Reads from the "GetUserOptionsByOptionsId" template but loads the rows into the
            // Options table of a DataSetOptions. With AddWithKey, any result column that this
            // table lacks is added to it during Fill.
            DataSets.DataSetOptions ds = new DataSets.DataSetOptions();
            string sSQL = DalHerkulesSys.GetSQL("GetUserOptionsByOptionsId", "SqlCommandsOptions");

            try
            {
                sSQL = sSQL.Replace("#fieldlist#", "*");
                // Here the where clause is substituted into the template, while the terminal and
                // computer versions below leave that marker alone.
                sSQL = sSQL.Replace("#whereclause#", "WHERE OptionId = @OptionId");

                SqlCommand cmd = new SqlCommand(sSQL, DalHerkulesSys.Connection);
                cmd.Parameters.AddWithValue("@OptionId", optionId);

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                DalHerkulesSys.Connection.Open();
                da.Fill(ds.Options);
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return ds;
        }

        /// <summary>
        ///  Obtention d'un terminaloption à l'aide d'un optionId
        /// </summary>
        public DataSets.DataSetOptions GetTerminalOptionByOptionId(Guid optionId)
        {
            // Loads from the "GetTerminalOptionsByOptionsId" template into the Options table.
            DataSets.DataSetOptions ds = new DataSets.DataSetOptions();
            string sSQL = DalHerkulesSys.GetSQL("GetTerminalOptionsByOptionsId", "SqlCommandsOptions");
            try
            {
                // Only the field list is substituted. The @OptionId parameter bound below
                // therefore filters only if the stored text for this key refers to it.
                sSQL = sSQL.Replace("#fieldlist#", "*");

                SqlCommand cmd = new SqlCommand(sSQL, DalHerkulesSys.Connection);
                cmd.Parameters.AddWithValue("@OptionId", optionId);

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                DalHerkulesSys.Connection.Open();
                da.Fill(ds.Options);
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return ds;
        }

        /// <summary>
        /// Obtention d'un computeroption à l'aide d'un optionId
        /// </summary>
        public DataSets.DataSetOptions GetComputerOptionByOptionId(Guid optionId)
        {
            // Computer counterpart of GetTerminalOptionByOptionId, using the
            // "GetComputerOptionsByOptionsId" template. It has the same single substitution, so
            // the stored text must itself use @OptionId.
            DataSets.DataSetOptions ds = new DataSets.DataSetOptions();
            string sSQL = DalHerkulesSys.GetSQL("GetComputerOptionsByOptionsId", "SqlCommandsOptions");
            try
            {
                sSQL = sSQL.Replace("#fieldlist#", "*");

                SqlCommand cmd = new SqlCommand(sSQL, DalHerkulesSys.Connection);
                cmd.Parameters.AddWithValue("@OptionId", optionId);

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                DalHerkulesSys.Connection.Open();
                da.Fill(ds.Options);
            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return ds;
        }

        /// <summary>
        /// Obtention de la liste d'option branche
        /// </summary>
        public DataSets.DataSetBranchesGlobalOptions GetAllBranchOptions()
        {
            // Returns every branch option value: the "GetBranchesGlobalOptions" template with no
            // filter, filled into the BranchesGlobalOptions table of its own typed DataSet.
            DataSets.DataSetBranchesGlobalOptions ds = new DataSets.DataSetBranchesGlobalOptions();
       
            string sSQL = DalHerkulesSys.GetSQL("GetBranchesGlobalOptions", "SqlCommandsOptions");
            try
            {
                sSQL = sSQL.Replace("#fieldlist#", "*");
                sSQL = sSQL.Replace("#whereclause#", "");
                SqlCommand cmd = new SqlCommand(sSQL, DalHerkulesSys.Connection);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                DalHerkulesSys.Connection.Open();
                // The adapter fills BranchesGlobalOptions, not Options, so callers read the rows
                // from that table.
                da.Fill(ds.BranchesGlobalOptions);

            }
            finally
            {
                DalHerkulesSys.Connection.Close();

            }
            
            return ds;
        }

        /// <summary>
        /// Obtention de la liste d'option ordinateur
        /// </summary>
        public DataSets.DataSetOptions GetAllComputerOptions()
        {
            // Lists every row of the "GetComputerOptions" template, with no filter, into a
            // DataSetOptions. GetComputerOptionsByCategorieId reuses the same template with a
            // filter.
            DataSets.DataSetOptions ds = new DataSets.DataSetOptions();

            string sSQL = DalHerkulesSys.GetSQL("GetComputerOptions", "SqlCommandsOptions");
            try
            {
                sSQL = sSQL.Replace("#fieldlist#", "*");
                sSQL = sSQL.Replace("#whereclause#", "");
                SqlCommand cmd = new SqlCommand(sSQL, DalHerkulesSys.Connection);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                DalHerkulesSys.Connection.Open();
                da.Fill(ds.Options);

            }
            finally
            {
                DalHerkulesSys.Connection.Close();

            }

            return ds;
        }

        /// <summary>
        /// Retourne un dataset d'options branche vide
        /// </summary>
        public DataSets.DataSetBranchesGlobalOptions GetAllBranchOptionsByModuleId(Guid branchId, Guid moduleId)
        {
            // Neither argument is used and the database is not queried. The result is a new, empty
            // DataSet, so callers get zero rows rather than null, unlike
            // GetAllUserOptionsByModuleId.
            DataSets.DataSetBranchesGlobalOptions ds = new DataSets.DataSetBranchesGlobalOptions();

            return ds;
        }

        /// <summary>
        /// Retourne un dataset d'options terminal vide
        /// </summary>
        public DataSets.DataSetTerminalsOptionsLinks GetAllTerminalOptionsByModuleId(Guid terminalId, Guid moduleId)
        {
            // Like GetAllBranchOptionsByModuleId, this returns an empty
            // DataSetTerminalsOptionsLinks without running any query, and both ids are ignored.
            DataSets.DataSetTerminalsOptionsLinks ds = new DataSets.DataSetTerminalsOptionsLinks();

            return ds;
        }

        /// <summary>
        /// Obtention d'option pour une branche
        /// </summary>
        public DataSets.DataSetBranchesGlobalOptions GetBranchOptions(Guid branchId)
        {
            // Loads the option values of one branch from the same template as GetAllBranchOptions,
            // narrowed by branch id.
            DataSets.DataSetBranchesGlobalOptions ds = new DataSets.DataSetBranchesGlobalOptions();
            string sSQL = DalHerkulesSys.GetSQL("GetBranchesGlobalOptions", "SqlCommandsOptions");
            try
            {
                sSQL = sSQL.Replace("#fieldlist#", "*");
                // The clause has no spaces around "=", which SQL ignores; the parameter name still
                // has to match the one bound below.
                sSQL = sSQL.Replace("#whereclause#", "WHERE BranchId=@BranchId");
                SqlCommand cmd = new SqlCommand(sSQL, DalHerkulesSys.Connection);
                cmd.Parameters.AddWithValue("@BranchId", branchId);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                DalHerkulesSys.Connection.Open();
                da.Fill(ds.BranchesGlobalOptions);

            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return ds;
        }

        /// <summary>
        /// Obtention d'option pour un utilisateur
        /// </summary>
        public DataSets.DataSetUsersOptionsLinks GetUsersOptionsLinks(Guid userId)
        {
            // Loads the option links of one user from the "GetUsersOptions" template into
            // UsersOptionsLinks. That key is separate from "GetUserOptions", which
            // GetAllUserOptions uses to fill an Options table.
            DataSets.DataSetUsersOptionsLinks ds = new DataSets.DataSetUsersOptionsLinks();
            string sSQL = DalHerkulesSys.GetSQL("GetUsersOptions", "SqlCommandsOptions");
            try
            {
                sSQL = sSQL.Replace("#fieldlist#", "*");
                sSQL = sSQL.Replace("#whereclause#", "WHERE UserId=@UserId");
                SqlCommand cmd = new SqlCommand(sSQL, DalHerkulesSys.Connection);
                cmd.Parameters.AddWithValue("@UserId", userId);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                DalHerkulesSys.Connection.Open();
                // A user with no links yields an empty UsersOptionsLinks table, not null.
                da.Fill(ds.UsersOptionsLinks);

            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return ds;
        }

        /// <summary>
        /// Obtention ma liste des option utilisateur
        /// </summary>
        public DataSets.DataSetOptions GetAllUserOptions()
        {
            // Lists every row of the "GetUserOptions" template, with no filter, into the Options
            // table. GetUserOptionsByCategorieId narrows the same template.
            DataSets.DataSetOptions ds = new DataSets.DataSetOptions();

            string sSQL = DalHerkulesSys.GetSQL("GetUserOptions", "SqlCommandsOptions");
            try
            {
                sSQL = sSQL.Replace("#fieldlist#", "*");
                sSQL = sSQL.Replace("#whereclause#", "");
                SqlCommand cmd = new SqlCommand(sSQL, DalHerkulesSys.Connection);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                DalHerkulesSys.Connection.Open();
                da.Fill(ds.Options);

            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return ds;
        }

        /// <summary>
        /// Obtention d'option pour un terminal
        /// </summary>
        public DataSets.DataSetTerminalsOptionsLinks GetTerminalsOptionsLinks(Guid terminalId)
        {
            // Loads the option links of one terminal from the "GetTerminalsOptions" template into
            // TerminalsOptionsLinks, filtered by @TerminalId.
            DataSets.DataSetTerminalsOptionsLinks ds = new DataSets.DataSetTerminalsOptionsLinks();
            string sSQL = DalHerkulesSys.GetSQL("GetTerminalsOptions", "SqlCommandsOptions");
            try
            {
                sSQL = sSQL.Replace("#fieldlist#", "*");
                sSQL = sSQL.Replace("#whereclause#", "WHERE TerminalId=@TerminalId");
                SqlCommand cmd = new SqlCommand(sSQL, DalHerkulesSys.Connection);
                cmd.Parameters.AddWithValue("@TerminalId", terminalId);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                DalHerkulesSys.Connection.Open();
                da.Fill(ds.TerminalsOptionsLinks);

            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return ds;
        }

        /// <summary>
        /// Obtention du dataset computeroptionslinks à l'aide d'un computerId
        /// </summary>
        public DataSets.DataSetComputersOptionsLinks GetComputersOptionsLinks(Guid computerId)
        {
            // Loads the option links of one computer from the "GetComputersOptions" template into
            // ComputersOptionsLinks, filtered by @ComputerId.
            DataSets.DataSetComputersOptionsLinks ds = new DataSets.DataSetComputersOptionsLinks();
            string sSQL = DalHerkulesSys.GetSQL("GetComputersOptions", "SqlCommandsOptions");
            try
            {
                sSQL = sSQL.Replace("#fieldlist#", "*");
                sSQL = sSQL.Replace("#whereclause#", "WHERE ComputerId=@ComputerId");
                SqlCommand cmd = new SqlCommand(sSQL, DalHerkulesSys.Connection);
                cmd.Parameters.AddWithValue("@ComputerId", computerId);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                DalHerkulesSys.Connection.Open();
                da.Fill(ds.ComputersOptionsLinks);

            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return ds;
        }

        /// <summary>
        /// Non disponible : retourne null
        /// </summary>
        public DataSets.DataSetUsersOptionsLinks GetAllUserOptionsByModuleId(Guid userId, Guid moduleId)
        {
            // Returns null without querying, so a caller has to check for null before reading any
            // table.
            return null;
        }

        /// <summary>
        /// Obention de la liste des options terminal
        /// </summary>
        public DataSets.DataSetOptions GetAllTerminalOptions()
        {
            // Lists every row of the "GetTerminalOptions" template, with no filter, into the
            // Options table.
            DataSets.DataSetOptions ds = new DataSets.DataSetOptions();

            string sSQL = DalHerkulesSys.GetSQL("GetTerminalOptions", "SqlCommandsOptions");
            try
            {
                sSQL = sSQL.Replace("#fieldlist#", "*");
                sSQL = sSQL.Replace("#whereclause#", "");
                SqlCommand cmd = new SqlCommand(sSQL, DalHerkulesSys.Connection);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                DalHerkulesSys.Connection.Open();
                da.Fill(ds.Options);

            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return ds;
        }

        /// <summary>
        /// Non disponible : retourne null
        /// </summary>
        public DataSets.DataSetComputersOptionsLinks GetAllComputerOptionsByModuleId(Guid computerId, Guid moduleId)
        {
            // Returns null without querying; both ids are ignored.
            return null;
        }

        /// <summary>
        /// Non disponible : retourne null
        /// </summary>
        public DataSets.DataSetOptions GetAllOptionsByModuleId(Guid moduleId)
        {
            // Returns null without querying; moduleId is ignored.
            return null;
        }

        /// <summary>
        /// Obention de la liste des options globales
        /// </summary>
        public DataSets.DataSetOptions GetAllGlobalOptions()
        {
            // Lists every row of the "GetGlobalOptions" template with an empty where marker. The
            // same template must also accept the "AND ..." text substituted by
            // GetGlobalOptionsByCategorieId.
            DataSets.DataSetOptions ds = new DataSets.DataSetOptions();

            string sSQL = DalHerkulesSys.GetSQL("GetGlobalOptions", "SqlCommandsOptions");
            try
            {
                sSQL = sSQL.Replace("#fieldlist#", "*");
                sSQL = sSQL.Replace("#whereclause#", "");
                SqlCommand cmd = new SqlCommand(sSQL, DalHerkulesSys.Connection);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                DalHerkulesSys.Connection.Open();
                da.Fill(ds.Options);

            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return ds;
        }

        /// <summary>
        /// Obtenition des options globales à l'aide d'un catgorieId
        /// </summary>
        public DataSets.DataSetOptions GetGlobalOptionsByCategorieId(Guid categorieId)
        {
            DataSets.DataSetOptions ds = new DataSets.DataSetOptions();

            string sSQL = DalHerkulesSys.GetSQL("GetGlobalOptions", "SqlCommandsOptions");
            try
            {
                sSQL = sSQL.Replace("#fieldlist#", "*");
                // The filter begins with AND, not WHERE, so it forms valid SQL only if the
                // "GetGlobalOptions" text already has a condition before the marker. For example,
                // "... WHERE x = 1 #whereclause#" would become "... WHERE x = 1 AND
                // Options.CategorieId = @CategorieId". The Options. prefix keeps the column name
                // unambiguous if the stored query reads more than one table that has a
                // CategorieId.
                sSQL = sSQL.Replace("#whereclause#", "AND Options.CategorieId = @CategorieId");
                SqlCommand cmd = new SqlCommand(sSQL, DalHerkulesSys.Connection);
                // Only the category is bound; every global option in it is returned, or none if
                // the category is unknown.
                cmd.Parameters.AddWithValue("@CategorieId", categorieId);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                DalHerkulesSys.Connection.Open();
                da.Fill(ds.Options);

            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return ds;
        }

        /// <summary>
        /// Obention des options des ordinateurs à l'aide d'un CategoriId
        /// </summary>
        public DataSets.DataSetOptions GetComputerOptionsByCategorieId(Guid categorieId)
        {
            DataSets.DataSetOptions ds = new DataSets.DataSetOptions();

            string sSQL = DalHerkulesSys.GetSQL("GetComputerOptions", "SqlCommandsOptions");
            try
            {
                sSQL = sSQL.Replace("#fieldlist#", "*");
                // Unlike the global-options filter, this clause starts with WHERE and uses the
                // column name without a table prefix, matching the way GetAllComputerOptions calls
                // the same template with an empty marker.
                sSQL = sSQL.Replace("#whereclause#", "WHERE CategorieId = @CategorieId");
                SqlCommand cmd = new SqlCommand(sSQL, DalHerkulesSys.Connection);
                cmd.Parameters.AddWithValue("@CategorieId", categorieId);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                DalHerkulesSys.Connection.Open();
                da.Fill(ds.Options);

            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return ds;
        }

        /// <summary>
        /// Obtention des options des terminaux à l'aide d'un CategorieId
        /// </summary>
        public DataSets.DataSetOptions GetTerminalOptionsByCategorieId(Guid categorieId)
        {
            // Terminal version of the category filter: the "GetTerminalOptions" template with
            // "WHERE CategorieId = @CategorieId", filled into Options.
            DataSets.DataSetOptions ds = new DataSets.DataSetOptions();

            string sSQL = DalHerkulesSys.GetSQL("GetTerminalOptions", "SqlCommandsOptions");
            try
            {
                sSQL = sSQL.Replace("#fieldlist#", "*");
                sSQL = sSQL.Replace("#whereclause#", "WHERE CategorieId = @CategorieId");
                SqlCommand cmd = new SqlCommand(sSQL, DalHerkulesSys.Connection);
                cmd.Parameters.AddWithValue("@CategorieId", categorieId);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                DalHerkulesSys.Connection.Open();
                da.Fill(ds.Options);

            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return ds;
        }

        /// <summary>
        /// Obtention des options des utilisateurs à l'aide d'un CategorieId
        /// </summary>
        public DataSets.DataSetOptions GetUserOptionsByCategorieId(Guid categorieId)
        {
            // User version of the category filter: the "GetUserOptions" template with the same
            // WHERE clause, filled into Options.
            DataSets.DataSetOptions ds = new DataSets.DataSetOptions();

            string sSQL = DalHerkulesSys.GetSQL("GetUserOptions", "SqlCommandsOptions");
            try
            {
                sSQL = sSQL.Replace("#fieldlist#", "*");
                sSQL = sSQL.Replace("#whereclause#", "WHERE CategorieId = @CategorieId");
                SqlCommand cmd = new SqlCommand(sSQL, DalHerkulesSys.Connection);
                cmd.Parameters.AddWithValue("@CategorieId", categorieId);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                DalHerkulesSys.Connection.Open();
                da.Fill(ds.Options);

            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return ds;
        }

        /// <summary>
        /// Obtention des user options link à l'aide d'un userid et optionId
        /// </summary>
        public DataSets.DataSetUsersOptionsLinks GetUsersOptionsLinksById(Guid userId, Guid optionId)
        {
            // Looks up one user-option link by both ids, combining the two conditions with AND on
            // the "GetUsersOptions" template. A row must match both ids, and an empty table means
            // no such link.
            DataSets.DataSetUsersOptionsLinks ds = new DataSets.DataSetUsersOptionsLinks();
            string sSQL = DalHerkulesSys.GetSQL("GetUsersOptions", "SqlCommandsOptions");
            try
            {
                sSQL = sSQL.Replace("#fieldlist#", "*");
                sSQL = sSQL.Replace("#whereclause#", "WHERE UserId = @UserId AND OptionId = @OptionId");
                SqlCommand cmd = new SqlCommand(sSQL, DalHerkulesSys.Connection);
                cmd.Parameters.AddWithValue("@UserId", userId);
                // Both parameters are needed because the substituted clause names both; if either
                // is left out, execution fails.
                cmd.Parameters.AddWithValue("@OptionId", optionId);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                DalHerkulesSys.Connection.Open();
                da.Fill(ds.UsersOptionsLinks);

            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return ds;
        }

        /// <summary>
        /// Obention des computer options link à l'aide d'un computerId et optionId
        /// </summary>
        public DataSets.DataSetComputersOptionsLinks GetComputersOptionsLinksById(Guid computerId, Guid optionId)
        {
            // Computer version of the two-id lookup: the "GetComputersOptions" template filtered
            // by ComputerId and OptionId, filled into ComputersOptionsLinks.
            DataSets.DataSetComputersOptionsLinks ds = new DataSets.DataSetComputersOptionsLinks();
            string sSQL = DalHerkulesSys.GetSQL("GetComputersOptions", "SqlCommandsOptions");
            try
            {
                sSQL = sSQL.Replace("#fieldlist#", "*");
                sSQL = sSQL.Replace("#whereclause#", "WHERE ComputerId = @ComputerId AND OptionId = @OptionId");
                SqlCommand cmd = new SqlCommand(sSQL, DalHerkulesSys.Connection);
                cmd.Parameters.AddWithValue("@ComputerId", computerId);
                cmd.Parameters.AddWithValue("@OptionId", optionId);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                DalHerkulesSys.Connection.Open();
                da.Fill(ds.ComputersOptionsLinks);

            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return ds;
        }

        /// <summary>
        /// Obentiond es Terminals options link à l'aide d'un TerminalId et optionId
        /// </summary>
        public DataSets.DataSetTerminalsOptionsLinks GetTerminalsOptionsLinksById(Guid terminalId, Guid optionId)
        {
            // Terminal version of the two-id lookup: the "GetTerminalsOptions" template filtered
            // by TerminalId and OptionId, filled into TerminalsOptionsLinks.
            DataSets.DataSetTerminalsOptionsLinks ds = new DataSets.DataSetTerminalsOptionsLinks();
            string sSQL = DalHerkulesSys.GetSQL("GetTerminalsOptions", "SqlCommandsOptions");
            try
            {
                sSQL = sSQL.Replace("#fieldlist#", "*");
                sSQL = sSQL.Replace("#whereclause#", "WHERE TerminalId = @TerminalId AND OptionId = @OptionId");
                SqlCommand cmd = new SqlCommand(sSQL, DalHerkulesSys.Connection);
                cmd.Parameters.AddWithValue("@TerminalId", terminalId);
                cmd.Parameters.AddWithValue("@OptionId", optionId);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                DalHerkulesSys.Connection.Open();
                da.Fill(ds.TerminalsOptionsLinks);

            }
            finally
            {
                DalHerkulesSys.Connection.Close();
            }

            return ds;
        }

        /// <summary>
        /// Obention des branch options à l'aide d'un brancheId et optionId
        /// </summary>
        public DataSets.DataSetBranchesGlobalOptions GetBranchOptionsById(Guid branchId, Guid optionId)
        {
            // Reads from the key "GetBranchesOptions", not the "GetBranchesGlobalOptions" used by
            // GetBranchOptions. The result still goes into the BranchesGlobalOptions table, where
            // AddWithKey adds any columns that table lacks.
            DataSets.DataSetBranchesGlobalOptions ds = new DataSets.DataSetBranchesGlobalOptions();
            string sSQL = DalHerkulesSys.GetSQL("GetBranchesOptions", "SqlCommandsOptions");
            try
            {
                sSQL = sSQL.Replace("#fieldlist#", "*");
                // Filters on both branch and option, so the returned table holds only the value
                // rows for that pair.
                sSQL = sSQL.Replace("#whereclause#", "WHERE BranchId = @BranchId AND OptionId = @OptionId");
                SqlCommand cmd = new SqlCommand(sSQL, DalHerkulesSys.Connection);
                cmd.Parameters.AddWithValue("@BranchId", branchId);
                cmd.Parameters.AddWithValue("@OptionId", optionId);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                DalHerkulesSys.Connection.Open();
                da.Fill(ds.BranchesGlobalOptions);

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
