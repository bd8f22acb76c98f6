/*
 * Builds a SQL Server connection string from named connection parameters and exposes one shared,
 * lazily created SqlConnection. It also lazily creates the data-access objects for terminals,
 * users, computers, modules, branches, categories, options and rights. All of this state lives in
 * static fields, so every instance shares the same connection and sub-objects. Constructing an
 * instance records it as the static instance whose parameters the Connection getter reads, so an
 * instance must exist before Connection is first used. GetSQL reads SQL text from this assembly's
 * embedded resources.
 */
using System;
using System.Data.SqlClient;
using System.Resources;
using System.Reflection;
using Rallerel.Herkules.Dal.IHerkulesSys;
using Rallerel.Herkules.SharedInterfaces.DataBase;
using Rallerel.Herkules.Dal.IHerkulesSys.Categories;
using Rallerel.Herkules.Dal.IHerkulesSys.Options;
using Rallerel.Herkules.Dal.IHerkulesSys.Terminals;
using Rallerel.Herkules.Dal.IHerkulesSys.Users;
using Rallerel.Herkules.Dal.IHerkulesSys.Computers;
using Rallerel.Herkules.Dal.IHerkulesSys.Modules;
using Rallerel.Herkules.Dal.IHerkulesSys.Branches;
using Rallerel.Herkules.Dal.IHerkulesSys.Rights;

namespace Rallerel.Herkules.Dal.HerkulesSys
{
    public class DalHerkulesSys : BaseDal, IDalHerkulesSys
    {
        /// <summary>
        /// Created on first Connection access and reused afterwards; later changes to the
        /// connection parameters do not alter its connection string.
        /// </summary>
        private static SqlConnection conn;
        /// <summary>
        /// Last constructed instance; the static Connection getter calls its InitConnectionString,
        /// so it stays null until a constructor has run.
        /// </summary>
        private static DalHerkulesSys staticInstance;
        private static IDalTerminals _terminals;
        private static IDalUsers _users;
        private static IDalComputers _computers;
        private static IDalModules _modules;
        private static IDalBranches _branches;
        private static IDalCategories _categories;
        private static IDalOptions _options;
        private static IDalRights _rights;

        public static SqlConnection Connection
        {
            get
            {
        		// The string is built only on first access; the connection is handed out without
        		// being opened here.
        		if (conn == null)
				{
		        	conn = new SqlConnection();
		        	conn.ConnectionString = staticInstance.InitConnectionString();
				}

				return conn;    
            }
        }

		public DalHerkulesSys()
		{
			this.Identifier = "HerkulesSystem";
			// Each new instance overwrites the static reference, so the latest one's parameters
			// apply if the connection does not exist yet.
			staticInstance = this;
		}

		/// <summary>
		/// Fills the placeholders of the template, e.g. IntegratedSecurity "true", ServerName
		/// "Srv", ServerInstanceName "Inst", DataBaseName "Db" give "persist security
		/// info=False;packet size=4096;integrated security=SSPI;data source=Srv\Inst;initial
		/// catalog=Db;".
		/// </summary>
		private string InitConnectionString()
		{
            String tmpConnString = "persist security info=False;packet size=4096;<SecurityString><ServerName><InstanceName><DataBaseName>";

            // Without DataBaseName the placeholder is removed and no initial catalog is set.
            if (ConnectionParameters["DataBaseName"] != null)
                tmpConnString = tmpConnString.Replace("<DataBaseName>", "initial catalog=" + ConnectionParameters["DataBaseName"].ParameterValue + ";");
            else
                tmpConnString = tmpConnString.Replace("<DataBaseName>", "");

            if (ConnectionParameters["ServerName"] != null)
            {
                tmpConnString = tmpConnString.Replace("<ServerName>", "data source=" + ConnectionParameters["ServerName"].ParameterValue);
                // The instance name goes after a backslash, and the semicolon closing the data
                // source comes from this placeholder, so it is filled in both branches.
                if (ConnectionParameters["ServerInstanceName"] != null)
                    tmpConnString = tmpConnString.Replace("<InstanceName>", "\\" + ConnectionParameters["ServerInstanceName"].ParameterValue + ";");
                else
                    tmpConnString = tmpConnString.Replace("<InstanceName>", ";");
            }
            else
            {
                // Without a server name the instance name is dropped as well, even if one is
                // given.
                tmpConnString = tmpConnString.Replace("<ServerName>", "");
                tmpConnString = tmpConnString.Replace("<InstanceName>", "");
            }

            // Boolean.Parse accepts only true or false, in any letter case, and throws
            // FormatException on other text; a missing or null value falls through to the
            // credentials branch.
            if (ConnectionParameters["IntegratedSecurity"] != null && ConnectionParameters["IntegratedSecurity"].ParameterValue != null && Boolean.Parse(ConnectionParameters["IntegratedSecurity"].ParameterValue))
            {
                tmpConnString = tmpConnString.Replace("<SecurityString>", "integrated security=SSPI;");
            }
            else
            {
                // Both user name and password must be present and non-empty; otherwise the method
                // throws, so no connection string is produced without either integrated security
                // or full credentials.
                if (ConnectionParameters["UserName"] != null && ConnectionParameters["UserName"].ParameterValue != "" && ConnectionParameters["Password"] != null && ConnectionParameters["Password"].ParameterValue != "")
                    tmpConnString = tmpConnString.Replace("<SecurityString>", "User=" + ConnectionParameters["UserName"].ParameterValue + ";Password=" + ConnectionParameters["Password"].ParameterValue + ";");
                else
                    throw new Exception("Es muss entweder eine Benutzername oder die \"Integrierte Sicherheit von WindowsNT\" Verwendet werden!");
            }

            return tmpConnString;
		}

		/// <summary>
		/// Loads SQL text from an embedded resource named
		/// Rallerel.Herkules.Dal.HerkulesSys.Resourcen.&lt;ResourcenFileName&gt;; an unknown name
		/// yields null.
		/// </summary>
		public static string GetSQL(string name, string ResourcenFileName)
		{
            // A new ResourceManager is built on each call, looking in the executing assembly,
            // which is the one holding this class.
            ResourceManager resources = new ResourceManager("Rallerel.Herkules.Dal.HerkulesSys.Resourcen." + ResourcenFileName, Assembly.GetExecutingAssembly());
            return resources.GetString(name);
		}
		#region IDalHerkulesSys Member

		/// <summary>
		/// Each sub-object getter creates its default implementation on first access and caches it
		/// in a static field shared by all instances; the setter replaces that shared object, and
		/// assigning null makes the next get create a new default.
		/// </summary>
		public IDalTerminals Terminals
		{
			get
			{
				if (_terminals == null)
				{
					_terminals = new Dal.HerkulesSys.Terminals.DalTerminals();
				}
				return _terminals;
			}
			set
			{
				_terminals = value;
			}
		}

		public IDalUsers Users
		{
			get
			{
				if (_users == null)
				{
					_users = new Dal.HerkulesSys.Users.DalUsers();
				}
				return _users;
			}
			set
			{
				_users = value;
			}
		}

		public IDalComputers Computers
		{
			get
			{
				if (_computers == null)
				{
					_computers = new Dal.HerkulesSys.Computers.DalComputers();
				}
				return _computers;
			}
			set
			{
				_computers = value;
			}
		}

		public IDalModules Modules
		{
			get
			{
				if (_modules == null)
				{
					_modules = new Dal.HerkulesSys.Modules.DalModules();
				}
				return _modules;
			}
			set
			{
				_modules = value;
			}
		}

		public IDalBranches Branches
		{
			get
			{
				if (_branches == null)
				{
					_branches = new Dal.HerkulesSys.Branches.DalBranches();
				}
				return _branches;
			}
			set
			{
				_branches = value;
			}
		}

		public IDalCategories Categories
		{
			get
			{
				if (_categories == null)
				{
					_categories = new Dal.HerkulesSys.Catagories.DalCategories();
				}
				return _categories;
			}
			set
			{
				_categories = value;
			}
		}

		public IDalOptions Options
		{
			get
			{
				if (_options == null)
				{
					_options = new Dal.HerkulesSys.Options.DalOptions();
				}
				return _options;
			}
			set
			{
				_options = value;
			}
		}

		public IDalRights Rights
		{
			get
			{
				if (_rights == null)
				{
					_rights = new Dal.HerkulesSys.Rights.DalRights();
				}
				return _rights;
			}
			set
			{
				_rights = value;
			}
		}

		#endregion
	}
}
