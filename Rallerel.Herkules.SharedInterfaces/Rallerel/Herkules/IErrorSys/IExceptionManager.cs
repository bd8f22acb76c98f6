using System;
using System.Windows.Forms;


namespace Rallerel.Herkules.IErrorSys
{
	/// <summary>
	/// IErrorLog
	/// </summary>
	/// <remarks>
	/// IErrorLog Wird denn im aufrufenden Programm instanziert, initialisiert es Client und Server der Fehler-Sammler-Queue.
	/// Ab diesem Zeitpunkt kann man mittels der Funktion "Log" immer und überall Fehler protokollieren
	/// Danach sollte es wieder möglich sein dieses Objekt mittels der Methode "Dispose()" entsorgen zu können
	/// alle Referenzen darauf und die Queue sollten anschließend wieder frei gegeben werden
	/// </remarks>
	public interface IExceptionManager
	{
		bool TakeScreenshot
		{
			get;
			set;
		}
		bool IgnoreDebugErrors
		{
			get;
			set;
		}

		bool DisplayDialog
		{
			get;
			set;
		}

		bool LogToFile
		{
			get;
			set;
		}

		bool LogToBugReport
		{
			get;
			set;
		}

		bool LogToEventLog
		{
			get;
			set;
		}

		bool KillAppOnException
		{
			get;
			set;
		}

		string LogPath
		{
			get;
			set;
		}

		string LogFileName
		{
			get;
			set;
		}

		/// <summary>
		/// File extension used for saved bug report files.
		/// </summary>
		string LogBugReportExt
		{
			get;
			set;
		}

		bool LogToEnviroment
		{
			get;
			set;
		}


		/// <summary>
		/// The bConsole overload is there for hosts without a window.
		/// </summary>
		void Install();
		void Install(bool bConsole);

		DialogResult ShowException(Exception ex);
		DialogResult ShowException(Exception ex, string strUrsache, string strWirkung, string strUserAktion);
		DialogResult ShowException(Exception ex, string strUrsache, string strWirkung, string strUserAktion, MessageBoxButtons btnDefault, MessageBoxIcon icoDefault);

		IExceptionDialogManager DialogManager
		{
			get;
		}
	}

	/// <summary>
	/// Default and Button1 both mean the first button. Values 1 to 3 follow the button position.
	/// </summary>
	public enum UserErrorDefaultButton
	{
		/// <summary>
		/// First button on the message box is the default button.
		/// </summary>
		Default  = 0,
		/// <summary>
		/// First button on the message box is the default button.
		/// </summary>
		Button1 = 1,
		/// <summary>
		/// Second button on the message box is the default button.
		/// </summary>
		Button2 = 2,
		/// <summary>
		/// Third button on the message box is the default button.
		/// </summary>
		Button3 = 3
	}

}
