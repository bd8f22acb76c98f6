/*
 * Runs plugin applications from the Applications folder behind a hidden form, or, when started
 * with "/exit", closes another running copy. A normal start runs only when no other copy is found.
 * It sets the plugin manager to reload automatically, and each reload rebuilds and starts the
 * PluginApplication instances. Closing the form stops those applications on a separate thread, and
 * an app domain unload stops them too. The Applications list is shared by the reload handler and
 * both stop paths, and each of them locks it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using rapid.Plugins;
using System.Diagnostics;
using System.Threading;

namespace UpdateClient
{
    static class Program
    {
        /// <summary>
        /// Created at the start of Main and used by every handler below, so it must exist before
        /// any of them run.
        /// </summary>
        static PluginManager PluginManagerClass = null;
        static List<PluginApplication> Applications = new List<PluginApplication>();

        /// <summary>
        /// Returns some other process with this process's name, or null if there is none. When
        /// several exist, it takes the first one GetProcessesByName lists that is not the current
        /// process.
        /// </summary>
        public static Process RunningInstance()
        {
            Process res = null;
            Process current = Process.GetCurrentProcess();
            Process[] processes = Process.GetProcessesByName(current.ProcessName);

            //Loop through the running processes in with the same name 
            if (processes.Length > 1)
            {
                foreach (Process process in processes)
                {
                    //Ignore the current process 
                    if (process.Id != current.Id)
                    {
                        res = process;
                        break;
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Der Haupteinsprungpunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(string[] Args)
        {
            try
            {
                // Created before arguments are checked, so the "/exit" path builds a plugin
                // manager too.
                PluginManagerClass = new PluginManager("Applications", true);
                UpdateclientMainForm mf = new UpdateclientMainForm();
                mf.FormClosed += new FormClosedEventHandler(mf_FormClosed);

                Logging.Logger.Info("Starte Anwendung");

                // Any argument makes this a control call. Only "/exit" acts, and any other
                // argument ends the program after logging.
                if (Args.Length == 0)
                {
                    if (RunningInstance() == null)
                    {
                        PluginManagerClass.PluginSources = PluginSourceEnum.AppPath;
                        PluginManagerClass.AutoReload = true;
                        // Subscribing before StartModules lets any reload raised during Start
                        // reach the handler.
                        PluginManagerClass.PluginsReloaded += PluginManagerClass_PluginsReloaded;

                        StartModules();

                        PluginManagerClass.UnloadingAppdomains += new EventHandler(PluginManagerClass_UnloadingAppdomains);
                        // Blocks until the hidden form closes, and by then mf_FormClosed has begun
                        // stopping the modules.
                        Application.Run(mf);
                        Logging.Logger.Info("Anwendung beendet");
                    }
                    else
                    {
                        Logging.Logger.Info("Anwendung läuft bereits");
                        MessageBox.Show("Der Updateclient wurde bereits gestartet!");
                    }
                }
                else
                {
                    try
                    {
                        // ToLower makes the match ignore case, so "/EXIT" also works.
                        if (Args[0].ToLower() == "/exit")
                        {
                            Logging.Logger.Info("Beende Updatclient");

                            Process proc = RunningInstance();
                            // Loops until no other copy remains, killing any process whose main
                            // window does not accept the close request. A copy that accepts it is
                            // given time to stop its modules before it is looked for again.
                            while (proc != null)
                            {
                                if (proc.CloseMainWindow())
                                {
                                    Application.DoEvents();
                                    // Waits up to 60000 ms (one minute). If the copy is still
                                    // running, the next lookup finds it and asks it to close
                                    // again.
                                    proc.WaitForExit(60000);
                                }
                                else
                                {
                                    proc.Kill();
                                }

                                proc = RunningInstance();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors while closing the other copy are only logged, and nothing is
                        // shown to the user.
                        Logging.Logger.Error("Beende Updatclient" + ex.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other exception, including one from a null Logger, is shown to the user in a
                // message box.
                MessageBox.Show(ex.ToString());
            }
        }

        private static void mf_FormClosed(object sender, FormClosedEventArgs e)
        {
            Logging.Logger.Debug("Hauptform wird beended, Grund: " + e.CloseReason.ToString());

            // On a Windows shutdown the process exits at once with code 0 and does not stop
            // modules. Every other close reason stops them.
            switch (e.CloseReason)
            {
                case CloseReason.WindowsShutDown:
                    {
                        Logging.Logger.Debug("Environment.Exit");
                        Environment.Exit(0);
                        break;
                    }
                default:
                    {
                        StopModules();
                        break;
                    }
            }
        }


        /// <summary>
        /// Stops the applications on the thread that raises the event and waits for them. It does
        /// not call PluginManagerClass.Stop.
        /// </summary>
        static void PluginManagerClass_UnloadingAppdomains(object sender, EventArgs e)
        {
            UnloadModules();
        }

        static void StartModules()
        {
            // Logger is null when log4net setup failed, so the check avoids an exception here.
            if (Logging.Logger != null) Logging.Logger.Info("Starte Module");
            PluginManagerClass.Start();
        }

        static void UnloadModules()
        {
            if (Logging.Logger != null) Logging.Logger.Info("Stope Module UnloadModules");
            // A failing application must not keep the others from being stopped, so its exceptions
            // are swallowed. The list is locked against a reload running at the same time.
            lock (Applications)
            foreach (PluginApplication application in Applications)
            {
                try
                {
                    application.StopApplication();
                }
                catch { }
            }
        }

        static void StopModules()
        {
            // A new Thread is a foreground thread by default, so the process keeps running until
            // the worker finishes even after Application.Run returns.
            Thread StopThread = new Thread(StopModulesThreadWorker);
            StopThread.Start();
        }

        static void StopModulesThreadWorker()
        {
            if (Logging.Logger != null) Logging.Logger.Info("Stope Module StopModulesThreadWorker");
            // Shares the lock with the reload handler, so stopping cannot overlap with rebuilding
            // the list.
            lock (Applications)
            foreach (PluginApplication application in Applications)
            {
                try
                {
                    application.StopApplication();
                }
                catch { }
            }
            // The applications are stopped before the plugin manager itself is stopped.
            PluginManagerClass.Stop();
        }

        static void PluginManagerClass_PluginsReloaded(object sender, EventArgs e)
        {
            if (Logging.Logger != null) Logging.Logger.Info("Anwendungen werden neu geladen");
            lock (Applications)
            {
                // The list is rebuilt from scratch on each reload, holding only instances created
                // in this call.
                Applications.Clear();

                // Names of all classes deriving from PluginApplication. Each one is created
                // through its public constructor with no arguments.
                string[] classNames = PluginManagerClass.GetSubclasses(typeof(PluginApplication).FullName);
                foreach (string classname in classNames)
                {
                    // Die App von Hand erstellen um im "externen" Fall den DefaultAppDomainProvider umgehen zu können.
                    PluginApplication application = (PluginApplication)PluginManagerClass.CreateInstance(classname, BindingFlags.Instance | BindingFlags.Public | BindingFlags.CreateInstance, new object[0]);
                    // BasePath is the plugin folder below the program's own folder, whatever the
                    // current directory.
                    application.BasePath = Application.StartupPath + Path.DirectorySeparatorChar + "Applications";
                    // The instance is added before it is started, so it stays in the list even if
                    // StartApplication throws. Such an exception leaves this handler and skips the
                    // remaining classes.
                    Applications.Add(application);
                    application.StartApplication();
                    // Processes pending window messages between starts while the lock is still
                    // held.
                    Application.DoEvents();
                }
            }
        }
    }
}
