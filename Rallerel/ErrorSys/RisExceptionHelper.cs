using System;
using System.Text;

namespace Rallerel.ErrorSys
{
    /// <summary>
    /// System Info Reporter for the RisException system
    /// </summary>
    public class RisExceptionHelper
    {
        /// <summary>
        /// Used for Forms to create the SystemInfoBlock
        /// </summary>
        /// <returns>the SysInfo-Block for the Options Form</returns>
        internal static string SysInfoToString()
        {
            // Forwards false; the flag does not change the output in either overload.
            return (SysInfoToString(false));
        }

        /// <summary>
        /// Show SysInfo for use in ErrorDialog by Methodcall to constructor!
        /// </summary>
        /// <param name="blnIncludeStackTrace">Include the Stacktrace (not used)</param>
        /// <returns>the SysInfo-Block</returns>
        internal static string SysInfoToString(bool blnIncludeStackTrace)
        {

            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            LogFile Log = new LogFile();
		
            // The text is whatever LogFile generates for LogAttribute.Info, built fresh on each
            // call.
            builder.Append(Log.GenAll(LogAttribute.Info));

            return builder.ToString();
        }

        /// <summary>
        /// Exception ToString ...
        /// </summary>
        /// <param name="objException">The Exception try to transform</param>
        /// <param name="bLogToEnviroment">Log To Enviroment (not used)</param>
        /// <returns>An error string</returns>
        internal static string ExceptionToString(System.Exception objException,bool bLogToEnviroment)
        {
            System.Text.StringBuilder objBuilder = new System.Text.StringBuilder();
		    LogFile objLog = new LogFile();

            // The result is whatever LogFile generates for LogAttribute.Exception, for the given
            // exception.
            RisExceptionManager.GetException = objException;
            objBuilder.Append(objLog.GenAll(LogAttribute.Exception));

		    return objBuilder.ToString();
        }
    }
}
