/*
 * Sets up the system database on a SQL Server instance: it checks that a server exists, starts a
 * local instance service, creates the database if it is missing, and brings its schema in line
 * with a snapshot file. CreateDataBase drives the main path: it resolves the server name, shows a
 * ServerAuswahl dialog when the database name is missing, stores connection parameters on a
 * DalHerkulesSys instance, queries master..sysdatabases and creates the database if needed. It
 * then calls UpdateDataBase, which finds HerkulesSys.snp next to the assembly and hands it to
 * UpdateDatabaseBySqlSnapshot for comparison and script execution. Only on success is an XML
 * config file holding the connection settings written beside the assembly. Failures while starting
 * services are wrapped in DataBaseInstallException.
 */
using System;
using System.ServiceProcess;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
using System.Threading;
using System.Text;

using RedGate.SQLCompare.Engine;
using RedGate.SQL.Shared;




namespace Rallerel.Herkules.Dal.HerkulesSys.Installation
{
    /// <summary>
    /// Zusammenfassungsbeschreibung für DataBaseInstallException.
    /// </summary>
    public class DataBaseInstallException : ApplicationException
    {
        /// <summary>
        /// Both constructors are internal, so only code in this assembly can raise this exception;
        /// the one-argument form passes a null inner exception.
        /// </summary>
        internal DataBaseInstallException(string Message)
            : this(Message, null)
        {
        }

        internal DataBaseInstallException(string Message, Exception InnerException)
            : base(Message, InnerException)
        {
        }
    }

    /// <summary>
    /// Zusammenfassungsbeschreibung für HerkulesSysInstaller.
    /// </summary>
    public class HerkulesSysInstaller
    {
        //error codes
        private const string ERR_UNEXPECTED = "An unexpected error occured in procedure {0}.";
        private const string ERR_CANT_START_SERVICE = "Unable to start the named service, {0}.";
        private const string ERR_CANT_STOP_SERVICE = "Unable to stop the named service, {0}.";

        //options for the schema comparison
        private const RedGate.SQLCompare.Engine.Options OptionsForSchemaSynchronization = (RedGate.SQLCompare.Engine.Options)343598039050L;
        private const RedGate.SQLCompare.Engine.Options OptionsForComparison = (RedGate.SQLCompare.Engine.Options)34359738368L;
        /// <summary>
        /// Differences whose object type equals PermissionObjectType, or whose type equals
        /// DeselectedDifferenceType, are left unselected in UpdateDatabaseBySqlSnapshot.
        /// </summary>
        private const ObjectType PermissionObjectType = (ObjectType)9;
        private const DifferenceType DeselectedDifferenceType = (DifferenceType)3;

        private static Version _aktuelleVersion = new Version("1.1.0.0");
        public static Version AktuelleVersion
        {
            get { return _aktuelleVersion; }
        }
        /// <summary>
        /// CreateDataBase adds its connection parameters to this instance, so the same installer
        /// object collects one set of parameters per CreateDataBase call.
        /// </summary>
        private DalHerkulesSys HerkulesSysInstance = new DalHerkulesSys();


        /// <summary>
        /// Initializes a new instance of the <see cref="HerkulesSysInstaller"/> class.
        /// </summary>
        public HerkulesSysInstaller()
        {
        }


        #region Methoden

        /// <summary>Checks for server and server instance.
        /// at the specified server name.
        /// </summary>
        /// <param name="serverName">Name of the server.</param>
        /// <param name="InstanceName">Name der Instanz (Standit InstanceName = ""</param>
        /// <returns>yes/no</returns>
        public bool CheckServer(string serverName, string InstanceName)
        {

            // Resolution by the checks below: ("SRV","X") gives "SRV\X"; ("SRV","") or
            // ("SRV",null) gives "SRV"; ("","X") gives the machine name plus "\X"; null or empty
            // for both gives the bare machine name. Later checks override earlier ones.
            string targetServer = serverName;
            bool foundServer;
            SQLDMO.Application sqlApplication;
            SQLDMO.NameList availableServers;

            if (InstanceName != null && InstanceName.Length > 0)
            {
                targetServer = serverName + @"\" + InstanceName;
            }
            if (serverName == null || serverName == "")
            {
                targetServer = System.Environment.MachineName + @"\" + InstanceName;
            }
            if (InstanceName == "")
            {
                targetServer = serverName;
            }
            if ((serverName == null || serverName == "") && ((InstanceName == null || InstanceName == "")))
            {
                targetServer = System.Environment.MachineName;
            }

            foundServer = false;
            sqlApplication = new SQLDMO.ApplicationClass();
            // SQLDMO lists the servers it can see; the loop compares with ==, so the match is
            // exact and case-sensitive, and a name written differently from the listed one returns
            // false.
            availableServers = sqlApplication.ListAvailableSQLServers();

            foreach (string tempServer in availableServers)
            {
                if (tempServer == targetServer)
                {
                    foundServer = true;
                    break;
                }
            }
            return foundServer;
        }


        /// <summary>
        /// Überprüft ob die lokale Instanz richtig gestartet wird
        /// </summary>
        /// <param name="InstanceName">Name der Instanz</param>
        /// <returns></returns>
        public bool ValidateServerInstance(string InstanceName)
        {
            const int LOOP_WAIT_SECS = 40;

            // A named instance runs as a Windows service called MSSQL$ followed by the instance
            // name; for instance "X" this is "MSSQL$X".
            string instance = "MSSQL$" + InstanceName;

            ServiceController sc = new ServiceController(instance);

            try
            {
                // A service that is already running is left alone and the method returns true at
                // once.
                if (sc != null && sc.Status != ServiceControllerStatus.Running)
                {
                    sc.Start();

                    DateTime start = DateTime.Now;
                    // Polls once per second, refreshing the cached status each time, until the
                    // service reports Running.
                    while (sc.Status != ServiceControllerStatus.Running)
                    {
                        Thread.Sleep(1000);
                        sc.Refresh();

                        if (sc.Status != ServiceControllerStatus.Running)
                        {
                            // The limit compares the Seconds component of the elapsed TimeSpan
                            // with LOOP_WAIT_SECS; once it is reached, a DataBaseInstallException
                            // naming the instance is thrown.
                            if (DateTime.Now.Subtract(start).Seconds >= LOOP_WAIT_SECS)
                            {
                                throw new DataBaseInstallException(string.Format(ERR_CANT_START_SERVICE, InstanceName));
                            }
                        }
                    }
                }

            }
            catch (DataBaseInstallException)
            {
                // Rethrows the timeout exception as it is, so the general Exception handler below
                // does not wrap it a second time.
                throw;
            }
            catch (InvalidOperationException i)
            {
                // Reading Status for a service name that does not exist throws
                // InvalidOperationException, so a missing instance ends up here.
                throw new DataBaseInstallException(string.Format("The data engine service {0} could not be started.", InstanceName), i);
            }
            catch (System.ComponentModel.Win32Exception w)
            {
                throw new DataBaseInstallException(string.Format("A Win32 exception occurred trying to start the {0} instance.", InstanceName), w);
            }
            catch (Exception e)
            {
                throw new DataBaseInstallException(string.Format(ERR_UNEXPECTED, "ValidateService"), e);
            }

            // The method returns true or throws; it has no path that returns false.
            return true;
        }


        /// <summary>
        /// Erstellt die Datenbank auf dem Server
        /// </summary>
        /// <param name="serverName">The server name.</param>
        /// <param name="instanceName">Name of the instance.</param>
        /// <param name="databaseName">Name of the database.</param>
        /// <param name="integratedSecurity">if set to <c>true</c> [integrated security].</param>
        /// <param name="username">The username.</param>
        /// <param name="password">The password.</param>
        /// <returns></returns>
        public bool CreateDataBase(string serverName, string instanceName, string databaseName, bool integratedSecurity, string username, string password)
        {
            bool noError, updateDB;

            // An empty server name means the local machine; a non-empty instance name is then
            // appended, e.g. ("", "X") becomes machine name plus "\X".
            if ((serverName == null) || (serverName == ""))
            {
                serverName = System.Environment.MachineName;
            }

            if (instanceName != null && instanceName != "")
            {
                serverName = serverName + @"\" + instanceName;
            }

            noError = false;
            updateDB = false;

            // After the defaulting above the server name is never empty, so in practice the dialog
            // appears only when databaseName is null or empty.
            if ((serverName == null) || (serverName == "") || (databaseName == null) || (databaseName == ""))
            {
                ServerAuswahl ausw = new ServerAuswahl();
                ausw.Caption = "Bitte wählen Sie den Server auf welchem die Systemdatenbank installiert werden soll.\nGeben Sie gegebenenfalls auch den gewünschten Datenbanknamen an!";
                ausw.CanUpdateDatabase = false;
                ausw.NewDataBaseName = databaseName;
                if (ausw.ShowDialog() == DialogResult.OK)
                {

                    // The dialog's server name replaces the server and instance combination built
                    // above.
                    serverName = ausw.ServerName;

                    if (ausw.NewDataBase)
                    {
                        databaseName = ausw.NewDataBaseName;

                    }
                    else
                    {
                        databaseName = ausw.UpdateDatabaseName;
                    }

                    if (ausw.IntegratedSecurity)
                    {
                        // With integrated security the credentials are cleared, so WriteConfigFile
                        // later stores empty user name and password elements.
                        integratedSecurity = true;
                        username = "";
                        password = "";
                    }
                    else
                    {
                        integratedSecurity = false;
                        username = ausw.UserName;
                        password = ausw.Password;
                    }

                }
                else
                {
                    // Cancelling the dialog returns false before any connection parameter is set
                    // or database is touched.
                    return false;
                }
            }

            TraceTool.TTrace.Debug.Send("Verwendete parameter");
            TraceTool.TTrace.Debug.SendObject("DatabaseName", databaseName);
            TraceTool.TTrace.Debug.SendObject("ServerName", serverName);
            TraceTool.TTrace.Debug.SendObject("IntegragtedSecurity", integratedSecurity);
            TraceTool.TTrace.Debug.SendObject("Username", username);
            // The password is masked in the trace output while the other parameters are sent as
            // they are.
            TraceTool.TTrace.Debug.SendObject("Password", "****");


            noError = false;

            // Credentials are added only for SQL authentication, otherwise the IntegratedSecurity
            // flag is added; DataBaseName is "master" so the existence check and CREATE DATABASE
            // run outside the target database.
            HerkulesSysInstance.ConnectionParameters.Add("ServerName", serverName);

            if (!integratedSecurity)
            {
                HerkulesSysInstance.ConnectionParameters.Add("UserName", username);
                HerkulesSysInstance.ConnectionParameters.Add("Password", password);
            }
            else
            {
                HerkulesSysInstance.ConnectionParameters.Add("IntegratedSecurity", "True");
            }

            HerkulesSysInstance.ConnectionParameters.Add("DataBaseName", "master");

            try
            {
                // The name is passed as a parameter here; Fill opens and closes a closed
                // connection by itself, so the connection is closed again afterwards.
                SqlCommand cmd = new SqlCommand("select * FROM master..sysdatabases where [name] = @DataBaseName", DalHerkulesSys.Connection);
                cmd.Parameters.AddWithValue("@DataBaseName", databaseName);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataSet dssysdatabases = new DataSet();
                da.Fill(dssysdatabases);

                // No matching row in sysdatabases means the database does not exist yet; an
                // existing database skips creation and only gets its schema updated.
                if (dssysdatabases.Tables[0].Rows.Count == 0)
                {
                    // CREATE DATABASE cannot take a parameter for the name, so the name is
                    // bracket-quoted instead; USE runs on the same open connection before it is
                    // closed.
                    cmd = new SqlCommand("CREATE DATABASE " + QuoteIdentifier(databaseName), DalHerkulesSys.Connection);
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd = new SqlCommand("USE " + QuoteIdentifier(databaseName), DalHerkulesSys.Connection);
                    cmd.ExecuteNonQuery();
                    if (DalHerkulesSys.Connection.State == ConnectionState.Open)
                    {
                        DalHerkulesSys.Connection.Close();
                    }
                }

                // The schema update runs for both new and existing databases; UpdateDataBase
                // catches its own exceptions and reports failure as false.
                noError = UpdateDataBase(serverName, databaseName, integratedSecurity, username, password);

            }
            finally
            {
                if (DalHerkulesSys.Connection.State == ConnectionState.Open)
                {
                    DalHerkulesSys.Connection.Close();
                }
            }

            // The config file is written only after the schema update succeeded, so a failed
            // install leaves any existing config file untouched.
            if (noError)
            {
                //ConfigDatei schreiben.
                WriteConfigFile(serverName, databaseName, integratedSecurity, username, password);
            }

            return noError;

        }

        /// <summary>
        /// Setzt einen Datenbankbezeichner in eckige Klammern.
        /// </summary>
        /// <param name="name">The identifier.</param>
        /// <returns></returns>
        private static string QuoteIdentifier(string name)
        {
            if (name == null)
            {
                name = "";
            }
            // Closing brackets are doubled so the name cannot end the quoted identifier early:
            // "my]db" becomes "[my]]db]", and null becomes "[]".
            return "[" + name.Replace("]", "]]") + "]";
        }

        public bool UpdateDatabaseBySqlSnapshot(string snapshotfile, string serverName, string databaseName, bool integratedSecurity, string userName, string password)
        {
            bool noError = true;

            // The snapshot file holds the target schema; the live database is registered below
            // with the given credentials and compared against it.
            Database SnapShootDB = new Database();
            SnapShootDB.LoadFromDisk(snapshotfile);

            Database tempDB = new Database();

            if (integratedSecurity)
            {
                tempDB.Register(new ConnectionProperties(serverName, databaseName), OptionsForSchemaSynchronization);
            }
            else
            {
                tempDB.Register(new ConnectionProperties(serverName, databaseName, userName, password), OptionsForSchemaSynchronization);
            }

            Differences differences = tempDB.CompareWith(SnapShootDB, OptionsForComparison);

            // Every difference is selected except those excluded by PermissionObjectType or
            // DeselectedDifferenceType, so only the selected ones end up in the generated script.
            foreach (Difference difference in differences)
            {
                if (difference.DatabaseObjectType == PermissionObjectType)
                {
                    difference.Selected = false;
                }
                else if (difference.Type == DeselectedDifferenceType)
                {
                    difference.Selected = false;
                }
                else
                {
                    difference.Selected = true;
                }
            }
            Work work = new Work();
            try
            {
                // Builds the change script from the selected differences; its messages go to the
                // debug trace and its warnings to the warning trace before anything is executed.
                work.BuildFromDifferences(differences, OptionsForComparison, false);

                foreach (RedGate.SQLCompare.Engine.Message msg in work.Messages)
                {
                    TraceTool.TTrace.Debug.Send(msg.ToString());
                }

                foreach (RedGate.SQLCompare.Engine.Message msg in work.Warnings)
                {
                    TraceTool.TTrace.Warning.Send(msg.ToString());
                }

                BlockExecutor bExecutor = new BlockExecutor();
                // BlockExecutor runs the built script against the target database with the same
                // server, database and credentials as the comparison.
                bExecutor.ExecuteBlock(work.ExecutionBlock, serverName, databaseName, integratedSecurity, userName, password);
            }
            catch (System.Exception ex)
            {
                // Any exception is rethrown, so this method either returns true or throws;
                // UpdateDataBase turns the exception into a false result.
                noError = false;
                throw ex;

            }
            finally
            {
                // The execution block and both database models are disposed on success and on
                // failure alike.
                work.ExecutionBlock.Dispose();
                tempDB.Dispose();
                SnapShootDB.Dispose();
            }

            return noError;
        }

        public bool UpdateDataBase(string serverName, string databaseName, bool integratedSecurity, string username, string password)
        {
            bool noError = true;
            try
            {
                // The snapshot is looked for next to the executing assembly; a directory "C:\App"
                // becomes "C:\App\HerkulesSys.snp".
                string AssemblyPfad = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                if (!AssemblyPfad.EndsWith("\\"))
                {
                    AssemblyPfad = AssemblyPfad + "\\";
                }

                string snapshotfile = AssemblyPfad + "HerkulesSys.snp";
                noError = UpdateDatabaseBySqlSnapshot(snapshotfile, serverName, databaseName, integratedSecurity, username, password);
            }
            catch (System.Exception ex)
            {
                noError = false;
                // Any failure, including a missing snapshot file, is shown in a message box and
                // returned as false rather than thrown to CreateDataBase.
                MessageBox.Show(ex.ToString());
            }

            return noError;
        }

        private string GetSqlText(string ScriptName)
        {
            string tempSQLString = "";
            // The resource name is the namespace path plus the script name and ".sql"; when no
            // such embedded resource exists, the empty string is returned.
            Stream st = Assembly.GetExecutingAssembly().GetManifestResourceStream("Rallerel.Herkules.Dal.HerkulesSys.Installation.SqlScripts." + ScriptName + ".sql");
            if (st != null)
            {
                StreamReader sr = new StreamReader(st);
                tempSQLString = sr.ReadToEnd();
            }
            return tempSQLString;
        }

        /// <summary>
        /// Writes the config file.
        /// </summary>
        /// <param name="ausw">The ausw.</param>
        private void WriteConfigFile(ServerAuswahl ausw)
        {
            string dataBaseName;

            // Uses the new database name for a fresh install and the chosen existing database when
            // updating, the same choice CreateDataBase makes.
            if (ausw.NewDataBase)
            {
                dataBaseName = ausw.NewDataBaseName;
            }
            else
            {
                dataBaseName = ausw.UpdateDatabaseName;
            }

            WriteConfigFile(ausw.ServerName, dataBaseName, ausw.IntegratedSecurity, ausw.UserName, ausw.Password);

        }
        /// <summary>
        /// Writes the config file.
        /// </summary>
        /// <param name="serverName">Name of the server.</param>
        /// <param name="dataBaseName">Name of the data base.</param>
        /// <param name="integratedSecurity">if set to <c>true</c> [integrated security].</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">The password.</param>
        private void WriteConfigFile(string serverName, string dataBaseName, bool integratedSecurity, string userName, string password)
        {
            XmlDocument doc = new XmlDocument();

            XmlNode root = doc.CreateElement("Configuration");
            doc.AppendChild(root);

            // The declaration is put in front of the root element and states UTF-8 with standalone
            // "yes".
            doc.InsertBefore(doc.CreateXmlDeclaration("1.0", System.Text.Encoding.UTF8.WebName, "yes"), root);

            XmlNode ServerNameDESC = doc.CreateElement("ServerName");
            ServerNameDESC.InnerText = serverName;
            doc.DocumentElement.AppendChild(ServerNameDESC);

            XmlNode DataBaseNameDESC = doc.CreateElement("DataBaseName");
            DataBaseNameDESC.InnerText = dataBaseName;
            doc.DocumentElement.AppendChild(DataBaseNameDESC);

            XmlNode IntegratedSecurityDESC = doc.CreateElement("IntegratedSecurity");
            // bool.ToString gives "True" or "False", so that is the text stored in
            // IntegratedSecurity.
            IntegratedSecurityDESC.InnerText = integratedSecurity.ToString();
            doc.DocumentElement.AppendChild(IntegratedSecurityDESC);


            XmlNode UserDESC = doc.CreateElement("UserName");
            UserDESC.InnerText = userName;
            doc.DocumentElement.AppendChild(UserDESC);

            XmlNode PasswordDESC = doc.CreateElement("Password");
            PasswordDESC.InnerText = password;
            doc.DocumentElement.AppendChild(PasswordDESC);

            string tempConfigFile = Assembly.GetExecutingAssembly().Location;
            // ".config" is appended to the full assembly path, so "C:\App\X.dll" is saved as
            // "C:\App\X.dll.config", overwriting any existing file.
            doc.Save(tempConfigFile + ".config");
        }

        #endregion

    }
}
