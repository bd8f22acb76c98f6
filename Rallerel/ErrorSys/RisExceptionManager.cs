/*
 * Routes unhandled exceptions from the AppDomain and Windows Forms events, as well as direct
 * ShowException calls, through one path: WriteLog stores the exception and writes the bug report,
 * the event log entry and the log file as enabled, then the lazily created dialog manager shows
 * the dialog, and HandleException may end the process. The settings live in static fields, so all
 * instances share them. Install must run before any exception is caught, and only its first call
 * has any effect.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Rallerel.Herkules.IErrorSys;
using Rallerel.Herkules.SharedInterfaces.ErrorSys;

namespace Rallerel.ErrorSys
{
	/// <summary>
	/// Fängt nicht behandelte Ausnahmen ab, schreibt den Bericht von LogFile nach LogPath (mit
	/// LogToBugReport auch als BugReport, mit LogToEventLog ins Ereignisprotokoll) und zeigt den
	/// Fehlerdialog. Die Einstellungen gelten für alle Instanzen, damit
	/// RisExceptionLoadConfig sie setzen kann.
	/// </summary>
	public class RisExceptionManager : IExceptionManager
	{
		#region statische Felder
		private static Exception _currentException;
		private static bool _installed;
		private static bool _takeScreenshot = true;
		private static bool _ignoreDebugErrors;
		private static bool _displayDialog = true;
		private static bool _logToFile = true;
		private static bool _logToBugReport;
		private static bool _logToEventLog;
		private static bool _killAppOnException = true;
		private static string _logPath = "";
		private static string _logFileName = "ErrorSys.log";
		private static string _logBugReportExt = ".bug";
		private static bool _logToEnviroment;
		/// <summary>
		/// Belongs to each instance, unlike the settings: every manager builds its own dialog
		/// manager on first use.
		/// </summary>
		private IExceptionDialogManager _dialogManager;
		#endregion

		#region statische Member
		/// <summary>
		/// Die zuletzt behandelte Ausnahme, deren Bericht LogFile erzeugt.
		/// </summary>
		public static Exception GetException
		{
			get { return _currentException; }
			internal set { _currentException = value; }
		}

		/// <summary>
		/// Die Assembly der Anwendung (Einstiegs-Assembly, sonst die aufrufende).
		/// </summary>
		public static Assembly ParentAssembly()
		{
			Assembly entry = Assembly.GetEntryAssembly();
			// GetEntryAssembly is null when the process was not started from a managed executable;
			// the fallback then names the caller's assembly, which for the calls from WriteLog and
			// WriteBugReport is this class's own assembly.
			return entry != null ? entry : Assembly.GetCallingAssembly();
		}
		#endregion

		#region IExceptionManager Member
		public bool TakeScreenshot { get { return _takeScreenshot; } set { _takeScreenshot = value; } }
		public bool IgnoreDebugErrors { get { return _ignoreDebugErrors; } set { _ignoreDebugErrors = value; } }
		public bool DisplayDialog { get { return _displayDialog; } set { _displayDialog = value; } }
		public bool LogToFile { get { return _logToFile; } set { _logToFile = value; } }
		public bool LogToBugReport { get { return _logToBugReport; } set { _logToBugReport = value; } }
		public bool LogToEventLog { get { return _logToEventLog; } set { _logToEventLog = value; } }
		public bool KillAppOnException { get { return _killAppOnException; } set { _killAppOnException = value; } }
		public string LogPath { get { return _logPath; } set { _logPath = value; } }
		public string LogFileName { get { return _logFileName; } set { _logFileName = value; } }
		public string LogBugReportExt { get { return _logBugReportExt; } set { _logBugReportExt = value; } }
		public bool LogToEnviroment { get { return _logToEnviroment; } set { _logToEnviroment = value; } }

		public IExceptionDialogManager DialogManager
		{
			get
			{
				if (_dialogManager == null)
					_dialogManager = new RisExceptionDialogManager();
				return _dialogManager;
			}
		}

		public void Install()
		{
			Install(false);
		}

		/// <summary>
		/// Liest die Einstellungen aus der Anwendungskonfiguration und hängt sich an die
		/// Ereignisse für nicht behandelte Ausnahmen (bei bConsole nur an die der AppDomain).
		/// </summary>
		public void Install(bool bConsole)
		{
			// The static flag makes this run once per AppDomain across all instances; it is set
			// before the configuration loads, so a later call never reloads or re-attaches, even
			// if the first one threw.
			if (_installed)
				return;
			_installed = true;
			// The configuration loads before the handlers are attached, so the first caught
			// exception already sees the configured settings.
			RisExceptionLoadConfig.LoadConfigSettings();
			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(UnhandledException);
			// Console hosts skip Application.ThreadException, which serves only Windows Forms
			// message loops.
			if (!bConsole)
				Application.ThreadException += new ThreadExceptionEventHandler(ThreadException);
		}

		public DialogResult ShowException(Exception ex)
		{
			WriteLog(ex);
			// Logging always comes first, and an exception thrown while logging leaves before any
			// dialog appears; with DisplayDialog off the result is DialogResult.None.
			return DisplayDialog ? DialogManager.ShowDialog(ex) : DialogResult.None;
		}

		public DialogResult ShowException(Exception ex, string strUrsache, string strWirkung, string strUserAktion)
		{
			return ShowException(ex, strUrsache, strWirkung, strUserAktion, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public DialogResult ShowException(Exception ex, string strUrsache, string strWirkung, string strUserAktion, MessageBoxButtons btnDefault, MessageBoxIcon icoDefault)
		{
			WriteLog(ex);
			return DisplayDialog ? DialogManager.ShowDialog(strUrsache, strWirkung, strUserAktion, ex, btnDefault, icoDefault) : DialogResult.None;
		}
		#endregion

		#region Behandlung
		private void ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			HandleException(e.Exception);
		}

		private void UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			HandleException(e.ExceptionObject as Exception);
		}

		private void HandleException(Exception ex)
		{
			// An exception object that is not an Exception becomes null through the as-cast and is
			// ignored; with IgnoreDebugErrors set under a debugger, nothing is logged or shown.
			if (ex == null || (IgnoreDebugErrors && Debugger.IsAttached))
				return;
			ShowException(ex);
			// Exits with code 1 whatever the dialog returned.
			if (KillAppOnException)
				Environment.Exit(1);
		}

		/// <summary>
		/// Schreibt den Bericht der Ausnahme in LogPath\LogFileName, den BugReport und den Eintrag
		/// im Ereignisprotokoll, soweit eingeschaltet.
		/// </summary>
		private void WriteLog(Exception ex)
		{
			// Stored first so that GetException already returns this exception while the bug
			// report, the event log text and the log file are produced.
			_currentException = ex;
			string path = LogPath == null || LogPath == "" ? AppDomain.CurrentDomain.BaseDirectory : LogPath;
			if (LogToBugReport)
				WriteBugReport(ex, path);
			// The event log always gets only the exception section, never the environment, and
			// uses the application's assembly name as its source.
			if (LogToEventLog)
				EventLog.WriteEntry(ParentAssembly().GetName().Name, new LogFile().GenAll(LogAttribute.Exception), EventLogEntryType.Error);
			if (!LogToFile)
				return;
			Directory.CreateDirectory(path);
			LogFile log = new LogFile();
			// AppendAllText creates the file on the first report and appends each later one;
			// LogToEnviroment adds the environment section to the file text only.
			File.AppendAllText(Path.Combine(path, LogFileName), log.GenAll(LogToEnviroment ? LogAttribute.Exception | LogAttribute.Env : LogAttribute.Exception));
		}

		/// <summary>
		/// Schreibt den BugReport (Kopf, Aufrufliste, geladene Module, mit TakeScreenshot je
		/// Bildschirm ein Bildschirmfoto daneben) als path\Bug_Zeitstempel + LogBugReportExt.
		/// </summary>
		private void WriteBugReport(Exception ex, string path)
		{
			Directory.CreateDirectory(path);
			// The base name prefixes both the screenshots and the XML, for example
			// Bug_<stamp>_0.png, Bug_<stamp>_1.png and, with the default extension,
			// Bug_<stamp>.bug.
			string name = Path.Combine(path, "Bug_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff"));
			BugReport report = new BugReport();
			Assembly app = ParentAssembly();
			report.Header.ErrorText = ex.Message;
			report.Header.ProgrammName = app.GetName().Name;
			report.Header.ProgrammVersion = app.GetName().Version.ToString();
			// GetFrames can return null for an exception without a stack trace, hence the empty
			// fallback; file name and line come from debug symbols and are null and 0 without
			// them.
			foreach (StackFrame frame in new StackTrace(ex, true).GetFrames() ?? new StackFrame[0])
			{
				MethodBase method = frame.GetMethod();
				if (method == null)
					continue;
				BugReportCallStackItem item = new BugReportCallStackItem();
				item.FunctionName = (method.DeclaringType == null ? "" : method.DeclaringType.FullName + ".") + method.Name;
				item.SourceFileName = frame.GetFileName();
				item.LineNumber = frame.GetFileLineNumber();
				// This is the thread writing the report, the same for every frame.
				item.ThreadId = Thread.CurrentThread.ManagedThreadId;
				report.Callstack.Add(item);
			}
			// Lists every assembly loaded in the AppDomain at report time, not only those on the
			// call stack.
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				BugReportModuleItem module = new BugReportModuleItem();
				module.ModuleName = assembly.GetName().Name;
				module.ModuleVersion = assembly.GetName().Version.ToString();
				module.ModuleDescription = assembly.FullName;
				report.ModuleList.Add(module);
			}
			if (TakeScreenshot)
			{
				for (int i = 0; i < Screen.AllScreens.Length; i++)
				{
					// Bounds may lie at negative coordinates: a monitor left of the primary at
					// (-1920, 0), sized 1920x1080, is copied from that origin into a 1920x1080
					// bitmap.
					Rectangle bounds = Screen.AllScreens[i].Bounds;
					BugReportScreenShotItem shot = new BugReportScreenShotItem();
					shot.MonitorIndex = i;
					shot.FileName = name + "_" + i + ".png";
					using (Bitmap image = new Bitmap(bounds.Width, bounds.Height))
					{
						using (Graphics g = Graphics.FromImage(image))
							g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
						// The bitmap is saved and then disposed; the report keeps only its file
						// name and monitor index.
						image.Save(shot.FileName, ImageFormat.Png);
					}
					report.ScreenShots.Add(shot);
				}
			}
			report.SaveToXml(name + LogBugReportExt);
		}
		#endregion
	}
}
