/*
 * Runs the configuration form on its own STA thread with a Windows Forms message loop, so
 * StartApplication returns as soon as that thread is launched. The form is made invisible and
 * minimized before the loop starts, and a short-lived helper thread hides it again once the loop
 * is running. The connection is hung up when the loop ends, and again by StopApplication.
 * StopApplication relies on the field context, which is set only by the UI thread.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Rallerel.Bl.UpdateClient;
using rapid.Plugins;
using Rallerel.Herkules.Kernel;
using Rallerel.Gui.UpdateClientKonfiguration.Managers;
using Rallerel.Bl.UpdateClient.UpdateMgr;

namespace Rallerel.Gui.UpdateClientKonfiguration
{
    /// <summary>
    /// UpdateClientKonfigurationsDienst
    /// </summary>
    public class UpdateClientKonfigurationsDienst : PluginApplication
    {
        #region Felder

        /// <summary>
        /// Der Applikations-Thread
        /// </summary>
        private Thread applicationThread = null;

        /// <summary>
        /// Der Applikations-Context
        /// </summary>
        private ApplicationContext context = null;

        #endregion //Felder

        #region Methoden

        #region PluginApplication-Member

        /// <summary>
        /// Startet die UpdateClient Componenten
        /// </summary>
        /// <returns>bool</returns>
        public override bool StartApplication()
        {
            bool success = true;
            try
            {
                ((ApplicationEnvironment)Rallerel.Herkules.Kernel.Kernel.Instance.ApplicationEnvironment).ApplicationPath = BasePath;

                // SetApartmentState has to be called before Start, and Windows Forms needs an STA
                // thread for its UI and dialogs.
                applicationThread = new Thread(start);
                applicationThread.SetApartmentState(ApartmentState.STA);
                applicationThread.Start();

                Logger.Debug("UpdateClientKonfigurations Plugin wird gestartet");
            }
            catch
            {
                // Any exception here, such as the cast of the kernel environment failing, makes
                // the result false.
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Startet den Thread
        /// </summary>
        private void start()
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // With a main form set, the context ends its message loop when that form closes.
                context = new ApplicationContext(Forms.ConfigurationForm);                
                context.ThreadExit += new EventHandler(context_ThreadExit);
                context.MainForm.Visible = false;
                Forms.ConfigurationForm.WindowState = FormWindowState.Normal;
                context.MainForm.WindowState = FormWindowState.Minimized;
                Logger.Info("Application run");
                // Application.Run shows the context's main form, so this thread waits and then
                // hides it afterwards.
                Thread hideThread = new Thread(HideForm);               
                hideThread.Start();
                Application.Run(context);
            }
            catch (Exception ex)
            {
                Logger.Error("Programmabsturz" + ex);
            }
            finally
            {
                // Runs whether the loop ends normally or through an exception.
                ConnectionManager.HangUp();
            }
        }

        private delegate void hideDel();
        private void HideForm()
        {
            try
            {
                // The 1.5 s delay gives Run time to show the form.
                Thread.Sleep(1500);
                if (Forms.ConfigurationForm.InvokeRequired)
                {
                    // From the helper thread, this re-enters the same method on the form's UI
                    // thread, where the else branch runs.
                    Forms.ConfigurationForm.Invoke(new hideDel(this.HideForm));
                }
                else
                {
                    Logger.Info("Application Hide");
                    Forms.ConfigurationForm.WindowState = FormWindowState.Minimized;
                    Forms.ConfigurationForm.Hide();
                }
            }
            catch
            {
            }
        }

        void context_ThreadExit(object sender, EventArgs e)
        {
            TraceTool.TTrace.Debug.Send("Application Context wurde beendent");
        }

        /// <summary>
        /// Stoppt die UpdateClient Componenten
        /// </summary>
        /// <returns>bool</returns>
        public override bool StopApplication()
        {
            bool success = true;
            try
            {
                Logger.Info("Beende Updateclient");
                TraceTool.TTrace.Debug.Send("HangUp on Exit");
                ConnectionManager.HangUp();
                // This throws if start has not yet set context. The catch then only logs the
                // error.
                context.ExitThread();
                Application.Exit();
            }
            catch (Exception)
            {
                Logger.Info("Fehler beim Stoppen der Applikation Updateclient");
            }

            // This is true in every case, so failures show only in the log.
            return success;
        }
        #endregion // PluginApplication-Member

        #endregion // Methoden

       
        /// <summary>
        /// Static, so one value is shared by all instances. It starts as null.
        /// </summary>
        public static System.Windows.Forms.FolderBrowserDialog dialogBrowseDirectories = null;

    }
}
