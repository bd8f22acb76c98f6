/*
 * Appends timestamped, level-tagged lines to a log file in the application folder and also sends
 * each message to a TraceTool channel. Every public method goes through LogMessage, which builds
 * the path from the kernel's ApplicationPath and swallows any write error. DEBUG lines are written
 * only when a control file exists directly under c:\. Error also adds the message to the status
 * history.
 */
using System;
using System.IO;

namespace Rallerel.Bl.UpdateClient
{
    /// <summary>
    /// Loggt Aktionen auf dem UpdateClient
    /// </summary>
    public static class Logger
    {
        private static string LogFileName = "UpdLogFile.log";

        private static string DebugControlFileName = "UpdLogFile.debug";


        public static void Debug(object Message)
        {
            LogMessage(Message, "DEBUG");
            TraceTool.TTrace.Debug.Send(Message.ToString());
        }

        public static void Error(object Message)
        {
            LogMessage(Message, "ERROR");
            Statusmanager.AddVerlaufsItem("Fehler: " + Message);
            TraceTool.TTrace.Error.Send(Message.ToString());
        }

        public static void Fatal(object Message)
        {
            LogMessage(Message, "FATAL");
            TraceTool.TTrace.Error.Send(Message.ToString());
        }

        public static void Info(object Message)
        {
            LogMessage(Message, "INFO");
            TraceTool.TTrace.Debug.Send(Message.ToString());
        }

        public static void Warn(object Message)
        {
            LogMessage(Message, "WARN");
            TraceTool.TTrace.Warning.Send(Message.ToString());
        }


        /// <summary>
        /// Returns true only when a line was written. A null message, an empty level, a missing
        /// debug control file or any exception gives false, and the public methods ignore the
        /// result.
        /// </summary>
        private static bool LogMessage(object Message, string Level)
        {
            bool ret = false;
            bool Print = true;

            string LogFilePath = @"c:\";
            string DebugControlFilePath = @"c:\";
            if (Message != null && Level != null && Level.Length > 0)
            {
                StreamWriter sw = null;

                try
                {
                    LogFilePath = Rallerel.Herkules.Kernel.Kernel.Instance.ApplicationEnvironment.ApplicationPath;
                    // A backslash is added only when missing, so both C:\App and C:\App\ become
                    // C:\App\UpdLogFile.log.
                    if (!LogFilePath.EndsWith(@"\"))
                    {
                        LogFilePath = LogFilePath + @"\";
                    }
                    LogFilePath = LogFilePath + Logger.LogFileName;

                    if (Level == "DEBUG")
                    {
                        LogFilePath = Rallerel.Herkules.Kernel.Kernel.Instance.ApplicationEnvironment.ApplicationPath;
                        if (!LogFilePath.EndsWith(@"\"))
                        {
                            LogFilePath = LogFilePath + @"\";
                        }
                        LogFilePath = LogFilePath + Logger.LogFileName;

                        DebugControlFilePath += Logger.DebugControlFileName;
                        if (!File.Exists(DebugControlFilePath))
                        {
                            Print = false;
                        }
                    }

                    if (Print == true)
                    {
                        // The file opens in append mode, so earlier entries are kept. The writer
                        // is closed in finally even when writing throws.
                        sw = new StreamWriter(LogFilePath, true);

                        if (sw != null)
                        {
                            sw.WriteLine(DateTime.Now + " - " + Level + " - " + Message + "\n");
                            ret = true;
                        }
                    }
                }
                catch (Exception e)
                {
                    // A failed write is dropped here, so it never reaches the caller.
                    e.ToString();
                    ret = false;
                }
                finally
                {
                    if (sw != null)
                        sw.Close();
                }
            }

            return ret;
        }
    }
}
