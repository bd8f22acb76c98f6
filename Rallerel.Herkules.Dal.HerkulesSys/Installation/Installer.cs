/*
 * Registers a handler on AfterInstall so that, after the setup run completes, a database is
 * created from parameters passed to the install context. The handler reads server, instance and
 * database names plus security settings, traces them and hands them to
 * HerkulesSysInstaller.CreateDataBase. A false result or any exception is rethrown as a new
 * exception carrying the original message and stack trace, so the failure reaches the install run.
 */
using System;
using System.ComponentModel;
using System.Configuration.Install;
using TraceTool;

namespace Rallerel.Herkules.Dal.HerkulesSys.Installation
{
    /// <summary>
    /// Marks the installer so installation tools such as InstallUtil find and run it.
    /// </summary>
    [RunInstaller(true)]
    public class Installer : System.Configuration.Install.Installer
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private Container components = null;

        public Installer()
        {
            // This call is required by the Designer.
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.AfterInstall += new System.Configuration.Install.InstallEventHandler(this.Installer_AfterInstall);
        }

        #endregion

        /// <summary>
        /// Ereignishandler, der den Datenbank-Installer aufruft
        /// </summary>
		private void Installer_AfterInstall(object sender, InstallEventArgs e)
		{
			try
			{
                // Parameters holds the /Key=Value arguments of the install run; a missing key
                // yields null, which is passed on unchanged.
                string tmpServerName = Context.Parameters["ServerName"];
                string tmpInstanceName = Context.Parameters["InstanceName"];
                string tmpDatabaseName = Context.Parameters["DatabaseName"];

                TTrace.Debug.SendObject("ServerName", tmpServerName);
                TTrace.Debug.SendObject("InstanceName", tmpInstanceName);
                TTrace.Debug.SendObject("DatabaseName", tmpDatabaseName);

                // Integrated security is the default; the user name and password are read when
                // IntegratedSecurity=false is given.
                bool tmpIntegratedSecurity = true;

                string tmpUserName = "";
                string tmpPassword = "";

                // Only a non-empty value overrides the default; bool.Parse throws on text other
                // than true or false, and the catch below rewraps that.
                if (Context.Parameters["IntegratedSecurity"] != null && Context.Parameters["IntegratedSecurity"].Length > 0)
                {
                    tmpIntegratedSecurity = bool.Parse(Context.Parameters["IntegratedSecurity"]);
                }
                if (!tmpIntegratedSecurity)
                {
                    // Parameters is a StringDictionary with case-insensitive keys, so "Username"
                    // also matches "UserName".
                    tmpUserName = Context.Parameters["Username"];
                    tmpPassword = Context.Parameters["Password"];
                }

                TTrace.Debug.SendObject("IntegragtedSecurity", tmpIntegratedSecurity);
                // Only the user name is traced; the password is never sent to the trace.
                TTrace.Debug.SendObject("Username", tmpUserName);

                HerkulesSysInstaller installer = new HerkulesSysInstaller();
                bool retVal = (installer.CreateDataBase(tmpServerName, tmpInstanceName, tmpDatabaseName, tmpIntegratedSecurity, tmpUserName, tmpPassword));
                if (!retVal)
                {
                    throw new Exception("Die Datenbank konnte nicht installiert werden!");
                }
			}
			catch(Exception exc)
			{
                // The stack trace is copied into the message so it shows in installer output that
                // displays only the message text.
                string tmpMsg = exc.Message + "\n" + exc.StackTrace.ToString();
                TTrace.Error.Send(exc.ToString());
                throw new Exception(tmpMsg, exc);
			}
		}
    }
}
