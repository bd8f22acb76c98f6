/*
 * Reads ErrorSys settings from the application configuration through AppSettings and copies them
 * onto the properties of a new RisExceptionManager instance. The settings are screenshot, event
 * log, file logging, dialog display, debug-error filtering, process termination, and the log path,
 * file name and bug-report extension. Each call passes a configuration key together with a second
 * value of the property's type.
 */
namespace Rallerel.ErrorSys
{
    public class RisExceptionLoadConfig
    {
        public static void LoadConfigSettings()
        {


            // The instance exists only inside this method; every setting below is assigned to it
            // in turn.
            Rallerel.ErrorSys.RisExceptionManager rallerelErrorManager = new Rallerel.ErrorSys.RisExceptionManager();


            rallerelErrorManager.TakeScreenshot =
                AppSettings.GetConfigBoolean("TakeScreenshot",
                                             true);
            rallerelErrorManager.LogToEventLog =
                AppSettings.GetConfigBoolean("LogToEventLog",
                                             false);
            rallerelErrorManager.LogToFile =
                AppSettings.GetConfigBoolean("LogToFile",
                                             true);

            rallerelErrorManager.DisplayDialog =
                AppSettings.GetConfigBoolean("DisplayDialog",
                                             true);


            rallerelErrorManager.IgnoreDebugErrors =
                AppSettings.GetConfigBoolean("IgnoreDebug",
                                             false);

            rallerelErrorManager.KillAppOnException =
                AppSettings.GetConfigBoolean("KillAppOnException",
                                             true);

            rallerelErrorManager.LogPath =
                AppSettings.GetConfigString("LogPath",
                                            "");

            rallerelErrorManager.LogFileName =
                AppSettings.GetConfigString("LogFileName",
                                            "ErrorSys.log");

            rallerelErrorManager.LogBugReportExt =
                AppSettings.GetConfigString("LogBugReportExt",
                                            ".bug");

        }
    }
}
