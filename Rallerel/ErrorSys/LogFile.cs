/*
 * Builds a plain-text diagnostic report from selected sections: exception details, stack traces,
 * general machine and user data, assembly data, DNS host data, loaded assemblies and WMI
 * environment data. GenAll tests each flag of the LogAttribute mask and appends the matching
 * private generator's text in a fixed order, and the general section is added every time. Each
 * generator also stores its text in a field that the Get properties expose, so after GenAll those
 * properties hold the sections that last ran. Exception sections read the exception from
 * RisExceptionManager.GetException, and assembly sections call
 * RisExceptionManager.ParentAssembly(). Many single lookups catch their own exceptions and write
 * the message into the report instead of throwing.
 */
using System;
using System.IO;
using System.Diagnostics ;
using System.Reflection ;
using System.Net ;
using System.Net.Sockets ;
using System.Security.Principal;
using System.Windows.Forms ;
using System.Text ;
using System.Management ;
using System.Threading;
using Rallerel.ErrorSys;

namespace Rallerel.ErrorSys 
{
	/// <summary>
	/// Schreibt ein Error ins File
	/// </summary>
	public class LogFile
	{

		
		#region private Felder

		/// <summary>
		/// Each field holds the text its Gen method last produced and stays empty until that method
		/// runs; GenAll never reads them back, so a value set through a property does not change
		/// the report.
		/// </summary>
		private string strAssembly = "";
		private string strAllgemein = "";
		private string strHostInfo = "";
		private string strException = "";
		private string strStack = "";
		private string strLoadAssembly = "";
		private string strEnv = "";

		#endregion

		#region Construktor

		/// <summary>
		/// Construktor
		/// </summary>
		public LogFile()
		{
		}


		#endregion

		#region public Properties

		/// <summary>
		/// Assemblyinformationen auslesen
		/// </summary>
		public string GetAssembly 
		{
			get { return strAssembly ;}
			set{this.strAssembly = value;}
		}

		/// <summary>
		/// HostInformationen auslesen
		/// </summary>
		public string GetHostInfo 
		{
			get { return strHostInfo ;}
			set{this.strHostInfo = value;}
		}

		/// <summary>
		/// Allgemeine Informationen auslesen
		/// </summary>
		public string GetAllgemein 
		{
			get { return strAllgemein ;}
			set{this.strAllgemein = value;}
		}

		/// <summary>
		/// Exception auslesen
		/// </summary>
		public string GetException 
		{
			get { return strException ;}
			set{this.strException = value;}
		}

		/// <summary>
		/// Stack auslesen
		/// </summary>
		public string GetStack 
		{
			get { return strStack ;}
			set{this.strStack = value;}
		}


		/// <summary>
		/// LoadAssembly auslesen
		/// </summary>
		public string GetLoadAssembly 
		{
			get { return strLoadAssembly ;}
			set{this.strLoadAssembly = value;}
		}

		
		/// <summary>
		/// Environment auslesen
		/// </summary>
		public string  GetEnv 
		{
			get { return strEnv ;}
			set{this.strEnv = value;}
		}

		#endregion

		#region prive Funktionen

		/// <summary>
		/// Creiert alle Informationen und gibt diese dem Log mit
		/// </summary>
		/// <param name="attrib">gewünschte Informationsbereiche</param>
		public string GenAll(LogAttribute attrib) 
		{
			string strRt = "";

			// Sections are appended in this order whatever the flag order: exception, current
			// stack, exception stack, general, assembly, host, loaded assemblies, environment.
			// Each test needs every bit of the named flag set in attrib, so a flag made of several
			// bits matches only when all of them are present.
			StringBuilder sb = new StringBuilder();
			
			//neue Zeile
			sb.Append(System.Environment.NewLine);
			
			//nur Ausnahme
			if ((attrib & LogAttribute.ExceptionInfo) == LogAttribute.ExceptionInfo)
			{
				// The exception comes from RisExceptionManager rather than from a parameter, and
				// GenException reads its members directly, so a current exception must exist
				// whenever ExceptionInfo is set.
				Exception objException = RisExceptionManager.GetException;
				sb.Append(this.GenException(objException));
			}

			//Stackinhalt
			if ((attrib & LogAttribute.StackTraceAll) == LogAttribute.StackTraceAll)
			{
				// The parameterless overload captures the stack at this point, which gives the
				// logging call path rather than the exception's path; frames from types whose name
				// contains "RisExceptionManager" are dropped.
				sb.Append(this.GenStackTrace());
			}

			//Stackinhalt der einer Exception zugeordnet ist
			if ((attrib & LogAttribute.StackTrace) == LogAttribute.StackTrace)
			{
				//nur zur allgemeinen Ausnahme
				Exception objException = RisExceptionManager.GetException;
				// Adds two blocks: the exception's own StackTrace text, then a frame-by-frame list
				// built from the exception with file information.
				sb.Append(this.GenStackTrace(objException));
			}

			// Allgemeine Daten
			sb.Append(this.GenAllgemein());

			//Informationen zur Assembly
			if ((attrib & LogAttribute.AssemblyInfo) == LogAttribute.AssemblyInfo)
			{
				sb.Append(this.GenAssemblyInfo());
			}

			//Infos zum Host
			if ((attrib & LogAttribute.HostInfo) == LogAttribute.HostInfo)
			{
				sb.Append(this.GenHostInfo());
			}

			//     alle geladenen Assemblys
			if ((attrib & LogAttribute.LoadAssembly) == LogAttribute.LoadAssembly)
			{
				sb.Append(this.GenLoadAssembly());
			}

			//Infos zur Systemumgebung und SystemConfig und installierten Software
			if ((attrib & LogAttribute.Env) == LogAttribute.Env)
			{
				sb.Append(this.GenEnv());
			}

			strRt = sb.ToString();

			//return String
			return strRt;
		}

		/// <summary>
		/// generiert die Allgemeinen Informationen
		/// </summary>
		/// <returns></returns>
		private string GenAllgemein()
		{
			string strRt = "";

			StringBuilder sb = new StringBuilder();
			sb.Append(System.Environment.NewLine);
			sb.Append("----- Allgemeine Informationen ------ " + 
				System.Environment.NewLine);

			sb.Append(System.Environment.NewLine);

			sb.Append("Computername        : ");
			//Computername
			try 
			{
				sb.Append(System.Environment.MachineName);
			}
			catch (Exception ex) 
			{sb.Append(ex.Message);}

			sb.Append(System.Environment.NewLine);

			sb.Append("OS-Version          : " + 
				System.Environment.OSVersion.ToString());

			sb.Append(System.Environment.NewLine);

			sb.Append("Platform            : " + 
				System.Environment.OSVersion.Platform.ToString());

			sb.Append(System.Environment.NewLine);

			sb.Append("User                : " + 
				System.Environment.UserName);

			sb.Append(System.Environment.NewLine);

			sb.Append("User Domain         : " + 
				System.Environment.UserDomainName);

			sb.Append(System.Environment.NewLine);

			// TickCount is the milliseconds since system start; for example, 90061000 ms gives 1
			// day, 1 h, 1 min and 1 s, printed as "1 Tagen 1 Std.1 Minuten 1 Sek." because no
			// space follows "Std.".
			TimeSpan ts = TimeSpan.FromMilliseconds(System.Environment.TickCount);

			sb.Append("in Betrieb seit     : " + ts.Days + " Tagen " + 
				ts.Hours +" Std." + ts.Minutes +" Minuten " + 
				ts.Seconds + " Sek." );

			sb.Append(System.Environment.NewLine);

			// The boot time is computed, not read: current local time minus uptime. At 12:00 with
			// a 2 h uptime it prints 10:00 that day.
			DateTime dt = DateTime.Now.Subtract(ts);

			sb.Append("Hochgefahren am     : " + dt.ToString());

			sb.Append(System.Environment.NewLine);

			sb.Append(System.Environment.NewLine);

			sb.Append("Aktueller User      : ");
			// UserIdentity prefers the Windows identity name and falls back to the Environment
			// domain and user only when that name comes back empty.
			sb.Append(UserIdentity());

			sb.Append(System.Environment.NewLine);
			sb.Append(System.Environment.NewLine);

			sb.Append("Application Domain  : ");
			try 
			{
				sb.Append(AppDomain.CurrentDomain.FriendlyName);
			}
			catch(Exception ex)
			{
				sb.Append(ex.Message);
			}
			sb.Append(System.Environment.NewLine);
			sb.Append(System.Environment.NewLine);



			strRt = sb.ToString();

			strAllgemein = strRt;

			return strRt;
		}

		#region Identity

		/// <summary>
		/// Any failure returns an empty string, which is then written into the report as an empty
		/// value.
		/// </summary>
		private string CurrentEnvironmentIdentity()
		{
			try 
			{
				return Environment.UserDomainName + "\\" + Environment.UserName;
			}
			catch 
			{return "";}
		}

		/// <summary>
		/// An empty Windows name, whether it comes from a failure or is really empty, triggers the
		/// fallback; if both return empty, the "Aktueller User" line stays blank.
		/// </summary>
		private string UserIdentity()
		{
			string wi = CurrentWindowsIdentity();
			if (wi == "") 
			{
				wi = CurrentEnvironmentIdentity();
			}
			return wi;
		}
		
		/// <summary>
		/// Every exception from WindowsIdentity.GetCurrent is swallowed and turned into an empty
		/// string, the signal that UserIdentity checks.
		/// </summary>
		private string CurrentWindowsIdentity()
		{
			try
			{
				return WindowsIdentity.GetCurrent().Name;
			}
			catch
			{return "";}
		}
		#endregion

		/// <summary>
		/// Exception informationen
		/// </summary>
		/// <param name="objException">Exception</param>
		/// <returns>string</returns>
		private string GenException(Exception objException)
		{
			string strRt = "";

			//String mit allen Informationen füllen
			StringBuilder sb=new StringBuilder();
			sb.Append("----- Exception Informationen -----" + 
				System.Environment.NewLine);

			sb.Append(System.Environment.NewLine);

			//generelle Exceptiondaten
			sb.Append("Datum und Zeit      : ");
			sb.Append(System.DateTime.Now);
			sb.Append(System.Environment.NewLine);

			//Innere Ausnahmen? erster rekursiver Aufruf für diese Ausnahmen
			if (objException.InnerException != null)
			{
				sb.Append("(Inner Exception)");
				sb.Append(System.Environment.NewLine);
				sb.Append(this.GenException(objException.InnerException));
				sb.Append(System.Environment.NewLine);
				sb.Append("(Outer Exception)");
				sb.Append(System.Environment.NewLine);
			}

			sb.Append("Exception Source    : ");
			//Source
			try 
			{
				// Each property read has its own try, so an override that throws changes only its
				// own line, which then holds that exception's message.
				sb.Append(objException.Source);
			}
			catch(Exception ex)
			{sb.Append(ex.Message);}

			sb.Append(System.Environment.NewLine);

			sb.Append("Exception Type      : ");
			//Typ
			try 
			{
				sb.Append(objException.GetType().FullName);
			}
			catch(Exception ex)
			{sb.Append(ex.Message);}
			
			sb.Append(System.Environment.NewLine);

			//Nachricht
			sb.Append("Exception Message   : ");
			try 
			{
				sb.Append(objException.Message);
			}
			catch(Exception ex)
			{sb.Append(ex.Message);}
			
			sb.Append(System.Environment.NewLine);

			sb.Append("Exception Targetsite: ");
			//Zielseite
			try 
			{
				// TargetSite is null when the throwing method is unknown; the
				// NullReferenceException message is then printed in place of the name.
				sb.Append(objException.TargetSite.Name);
			}
			catch(Exception ex)
			{sb.Append(ex.Message);}
			
			sb.Append(System.Environment.NewLine);

			//Hilfelink
			sb.Append("Exception Help Link : " + objException.HelpLink);
			sb.Append(System.Environment.NewLine);

			strRt = sb.ToString();

			// The recursive calls overwrite this field first and the outermost call writes it
			// last, so the field ends up holding the full nested text.
			strException = strRt;
			return strRt;
		}
		
		/// <summary>
		/// Informationen über die Assembly auslesen
		/// </summary>
		/// <returns></returns>
		private string GenAssemblyInfo()
		{
			string strRt = "";

			StringBuilder sb=new StringBuilder();
			
			sb.Append(System.Environment.NewLine);

			sb.Append("----- Assembly Informationen ------ " + 
				System.Environment.NewLine);

			sb.Append(System.Environment.NewLine);

			sb.Append("Assembly Codebase   : ");
			//CodeBase dieser Assembly
			try 
			{
				// ParentAssembly is called again for each line, so a failure on one line leaves
				// the other lines intact.
				sb.Append(RisExceptionManager.ParentAssembly().CodeBase);
			}
			catch(Exception ex)
			{sb.Append(ex.Message);}

			sb.Append(System.Environment.NewLine);

			sb.Append("Assembly Full Name  : ");
			//FullName
			try 
			{
				sb.Append(RisExceptionManager.ParentAssembly().FullName);
			}
			catch(Exception ex)
			{sb.Append(ex.Message);}

			sb.Append(System.Environment.NewLine);

			sb.Append("Assembly Version    : ");
			//Version
			try
			{
				sb.Append(RisExceptionManager.ParentAssembly().GetName().Version.ToString());
			}
			catch(Exception ex)
			{sb.Append(ex.Message);}
			
			sb.Append(System.Environment.NewLine);

			sb.Append("Assembly Build Date : ");
			//BuildDate
			try 
			{
				// The build date comes from AppSettings.AssemblyBuildDate for the same parent
				// assembly.
				sb.Append(AppSettings.AssemblyBuildDate(RisExceptionManager.ParentAssembly()).ToString());
			}
			catch(Exception ex)
			{sb.Append(ex.Message);}

			sb.Append(System.Environment.NewLine);

			strRt = sb.ToString();

			strAssembly = strRt;

			return strRt;
		}

		#region HostInfo

		/// <summary>
		/// generiert die Hostinformationen
		/// </summary>
		/// <returns></returns>
		private string GenHostInfo()
		{
			string strRt = "";

			StringBuilder sb=new StringBuilder();

			sb.Append(System.Environment.NewLine);

			sb.Append("----- Host Informationen -----" + 
				System.Environment.NewLine);
		
			try
			{
				// The machine's own name is resolved through DNS. The alias and address loops run
				// inside the same try, so a failure part way keeps the lines already written and
				// adds the error block after them.
				IPHostEntry iphost = Dns.GetHostEntry(Dns.GetHostName());

				IPAddress[] ipaddress = iphost.AddressList;

				string[] aliases = iphost.Aliases;

				sb.Append("Host name           : " + iphost.HostName);

				sb.Append(System.Environment.NewLine);

				for (int i = 0; (i < aliases.Length); i = i + 1)
				{
					sb.Append(" - Aliases          : " + aliases[i]);
					sb.Append(System.Environment.NewLine);
				}

				for (int i = 0; (i < ipaddress.Length); i = i + 1)
				{
					sb.Append(" - IP Addresse      : " + ipaddress[i]);

					sb.Append(System.Environment.NewLine);
				}

			}
			catch(SocketException sex)
			{
				// SocketException and ArgumentNullException get their own label before the general
				// catch. C# rejects a catch clause that comes after one for its base type, so the
				// general catch has to stay last.
				sb.Append(System.Environment.NewLine);

				sb.Append("SocketException caught!!!");

				sb.Append(System.Environment.NewLine);

				sb.Append(" - Source  : " + sex.Source);

				sb.Append(System.Environment.NewLine);

				sb.Append(" - Message : " + sex.Message);
			}
			catch(ArgumentNullException anex)
			{
				sb.Append(System.Environment.NewLine);

				sb.Append("ArgumentNullException caught!!!");

				sb.Append(System.Environment.NewLine);

				sb.Append(" - Source  : " + anex.Source);

				sb.Append(System.Environment.NewLine);

				sb.Append(" - Message : " + anex.Message);
			}
			catch(Exception ex)
			{
				sb.Append(System.Environment.NewLine);

				sb.Append("Exception caught!!!");

				sb.Append(System.Environment.NewLine);

				sb.Append(" - Source  : " + ex.Source);

				sb.Append(System.Environment.NewLine);

				sb.Append(" - Message : " + ex.Message);
			}

			sb.Append(System.Environment.NewLine);

			strRt = sb.ToString();

			strHostInfo = strRt;

			return strRt;
		}


		#endregion
		
		/// <summary>
		/// generiert die geladenen Assemblyinformationen
		/// </summary>
		/// <returns>String</returns>
		private string GenLoadAssembly()
		{
			string strRt = "";

			StringBuilder sb=new StringBuilder();

			sb.Append(System.Environment.NewLine);

			sb.Append("---- geladene Assemblys ----");

			sb.Append(System.Environment.NewLine);

			// The list is taken at call time from the current AppDomain, so assemblies loaded
			// later are not included.
			Assembly[] asm = AppDomain.CurrentDomain.GetAssemblies();

			foreach(Assembly a in asm)
			{
				AssemblyName an = a.GetName();

				sb.Append(System.Environment.NewLine);

				sb.Append(System.Environment.NewLine);

				sb.Append("  - Assembly Name     : " + an.Name);

				sb.Append(System.Environment.NewLine);

				sb.Append("  - Assembly Version  : " + an.Version.ToString());

				sb.Append(System.Environment.NewLine);

				sb.Append("  - Assembly CodeBase : " + an.CodeBase);

				sb.Append(System.Environment.NewLine);

				// No line break follows the date; each module line starts with its own newline, so
				// the first module name appears on a new line.
				sb.Append("  - Assembly Date     : " + AppSettings.AssemblyBuildDate(a).ToString());
				
				Module[] modules = a.GetModules();
		
				foreach(Module m in modules)
				{
					sb.Append(System.Environment.NewLine);

					sb.Append("    Module Name       : " + m.Name);
				}
			}

			sb.Append(System.Environment.NewLine);

			strRt = sb.ToString();

			strLoadAssembly = strRt;

			return strRt;
		}

		#region Stacktrace

		/// <summary>
		/// Exception befüllen mit Stacktrace Columnfilename und Filenumber Infos
		/// </summary>
		/// <param name="objException">Exception</param>
		/// <returns>String</returns>
		private string GenStackTrace(Exception objException)
		{
			string strRt = "";
			//Stacktrace
			StackTrace objStackTrace = new StackTrace(objException ,true);
			// The runtime's own stack text comes first, then the frame list built from the
			// StackTrace that was created with file information enabled.
			strRt = this.ExceptionStack(objException);
			strRt += this.GenStackTrace(objStackTrace);

			return strRt;
		}

		/// <summary>
		/// Stacktrace generieren
		/// </summary>
		/// <returns>string</returns>
		private string GenStackTrace()
		{
			// Capturing with file information lets StackFrameToString print the file, line and
			// column when symbols are available; the skip name is matched as a substring, so every
			// type whose name contains it is left out.
			StackTrace objStackTrace = new StackTrace(true);

			return this.GenStackTrace(objStackTrace, "RisExceptionManager");
		}
		
		/// <summary>
		/// Stacktrace generieren
		/// </summary>
		/// <returns>string</returns>
		private string GenStackTrace(StackTrace objStackTrace)
		{
			// An empty skip name turns off the class filter, so only frames without a method or
			// declaring type are dropped.
			return this.GenStackTrace(objStackTrace, "");
		}

		/// <summary>
		/// For an exception that was never thrown, StackTrace is null and Append adds nothing, so
		/// only the header and blank lines remain.
		/// </summary>
		private string ExceptionStack(Exception ex) 
		{
			StringBuilder sb = new StringBuilder() ;

			sb.Append(System.Environment.NewLine);

			sb.Append("----- Stack Trace (ausgelesen aus der Exception)  -----" + 
				System.Environment.NewLine);

			sb.Append(System.Environment.NewLine);

			sb.Append(ex.StackTrace);

			sb.Append(System.Environment.NewLine);

			return sb.ToString() ;
		}



		/// <summary>
		/// Stacktrace generieren
		/// </summary>
		/// <param name="strSkipClassName">Klassenname den man nicht als letzte Fehlerquelle ausgeben möchte</param>
		/// <returns>string</returns>
		private string GenStackTrace(StackTrace objStackTrace, string strSkipClassName)
		{
			string strRt = "";

			//String mit allen Informationen füllen
			StringBuilder sb=new StringBuilder();

			sb.Append(System.Environment.NewLine);

			sb.Append("----- Stack Trace -----" + 
				System.Environment.NewLine);

			sb.Append(System.Environment.NewLine);

			for (int intFrame=0; intFrame <= objStackTrace.FrameCount-1; intFrame++)
			{
				StackFrame sf=objStackTrace.GetFrame(intFrame);

				// A frame is skipped when its method or declaring type is null, or when the skip
				// name is non-empty and appears in the type name. && binds tighter than ||, so the
				// name test runs only for a non-empty skip name.
				MemberInfo mi = sf.GetMethod();

				//hier wird der letzte Aufruf einer gewissen Assembly in der 
				// Exception unter umständen weggelassen; Frames ohne Methode (Laufzeit) ebenso
				if (mi == null || mi.DeclaringType == null || (strSkipClassName != "") && (mi.DeclaringType.Name.IndexOf(strSkipClassName) > -1))
				{}
				else
				{
					sb.Append(this.StackFrameToString(sf));
				}
			}

			sb.Append(System.Environment.NewLine);

			strRt = sb.ToString();
			// When GenAll runs both stack flags, the exception overload runs second, so this field
			// ends up with the exception's frame list without the ExceptionStack text.
			strStack = strRt;

			return strRt;
		}

		private string StackFrameToString(StackFrame sf)
		{
			StringBuilder sb=new StringBuilder();
			int intParam=0;
			MemberInfo mi=sf.GetMethod();

			// -- Ersten Teil der Methodesignatur generieren
			sb.Append("  at ");
			// DeclaringType is not null here because the caller already dropped frames without
			// one.
			sb.Append(mi.DeclaringType.Namespace);
			sb.Append(".");
			sb.Append(mi.DeclaringType.Name);
			sb.Append(".");
			sb.Append(mi.Name);

			// -- Parameter auslesen
			ParameterInfo[] objParameters=sf.GetMethod().GetParameters();

			sb.Append("(");
			intParam=0;
			// Parameters are listed by type name and parameter name; Foo(int a, string b) is
			// printed as "Foo(Int32 a, String b)".
			foreach (ParameterInfo objParameter in objParameters)
			{
				intParam +=1;
				if (intParam >1) {sb.Append(", ");}
				sb.Append(objParameter.ParameterType.Name + " " + objParameter.Name);
			}

			sb.Append(")");
			sb.Append(System.Environment.NewLine);

			// -- Filename auslesen
			sb.Append("     ");

			// Without a source file name, the file name of the parent assembly's code base is
			// printed, not that of the frame's own assembly, followed by "N" and the native offset
			// padded to at least five digits, for example 42 as "00042".
			if ( sf.GetFileName() == null || sf.GetFileName().Length == 0 ) 
			{
				sb.Append(Path.GetFileName(RisExceptionManager.ParentAssembly().CodeBase));
				sb.Append ( ": N " );
				sb.Append(String.Format("{0:#00000}", sf.GetNativeOffset()));
			} 
			else 
			{
				sb.Append(Path.GetFileName(sf.GetFileName()));
				sb.Append ( ": Zeile: " );
				sb.Append(String.Format("{0:#0000}", sf.GetFileLineNumber()) );
				sb.Append ( ", Spalte: " );
				sb.Append(String.Format("{0:#00}", sf.GetFileColumnNumber()) );
				// The IL offset is printed only when the runtime knows it.
				if ( sf.GetILOffset() != StackFrame.OFFSET_UNKNOWN ) 
				{
					sb.Append ( ", IL: " );
					sb.Append(String.Format("{0:#0000}", sf.GetILOffset()));
				}
			}

			// The thread ID is read while formatting, so it names the thread that writes the log,
			// which may not be the thread where the exception arose.
			sb.Append(" ThreadID = "  +
				System.Threading.Thread.CurrentThread.ManagedThreadId.ToString() );

			sb.Append(System.Environment.NewLine);

			return sb.ToString();
		}

		#endregion
		
		#region Environment

		/// <summary>
		/// Informationen über die Systemumgebung auslesen
		/// </summary>
		/// <returns></returns>
		private string GenEnv()
		{
			string strRt = "";

			StringBuilder sb=new StringBuilder();
			
			// Each section is one WMI query. Operating System and TimeZone use Caption as the
			// heading value, and the others use Name.
			sb.Append("----- Enviroment Informationen -----" + 
				System.Environment.NewLine);

			sb.Append(System.Environment.NewLine);

//Betriebssystem

			sb.Append(addEnvironment("Operating System","Win32_OperatingSystem","",false));
			sb.Append(System.Environment.NewLine);

//.Net Framework
			sb.Append(addEnvironment(".Net Framework Version(s)","Win32_Product","WHERE Caption like 'Microsoft .Net Framework%'",true));
			sb.Append(System.Environment.NewLine);

//CPU
			sb.Append(addEnvironment("CPU","Win32_Processor","",true));
			sb.Append(System.Environment.NewLine);

//Speicher
			sb.Append(addEnvironment("Memory","Win32_PhysicalMemory","",true));
			sb.Append(System.Environment.NewLine);

//Laufwerke
			sb.Append(addEnvironment("Drives","Win32_DiskDrive","",true));
			sb.Append(System.Environment.NewLine);

//Env-Variablen
			sb.Append(addEnvironment("Environment Variables","Win32_Environment","",true));
			sb.Append(System.Environment.NewLine);

//installierte Drucker
			sb.Append(addEnvironment("Printers","Win32_Printer","",true));
			sb.Append(System.Environment.NewLine);

//System
			sb.Append(addEnvironment("System","Win32_ComputerSystem","",true));
			sb.Append(System.Environment.NewLine);

//Produkt-Aktivierung
			sb.Append(addEnvironment("ProduktActivation","Win32_WindowsProductActivation","",true));
			sb.Append(System.Environment.NewLine);

//Time-Zone
			sb.Append(addEnvironment("TimeZone","Win32_TimeZone","",false));
			sb.Append(System.Environment.NewLine);


			strRt = sb.ToString();

			strEnv = strRt;

			return strRt;
		}

		/// <summary>
		/// diese Methode führt den eigentlichen ManagementObjectBefehl aus
		/// </summary>
		/// <param name="strCaption">Überschrift des Abschnitts</param>
		/// <param name="strClass">WMI-Klasse</param>
		/// <param name="strWhere">optionale WHERE-Bedingung</param>
		/// <param name="bUseName">Name statt Caption ausgeben</param>
		/// <returns></returns>
		private static string addEnvironment(string strCaption, string strClass,string strWhere, bool bUseName)
		{ 
			StringBuilder sb=new StringBuilder();

			try
			{
				sb.Append(System.Environment.NewLine);

				string SearchProp ;

				// The chosen property is printed once per object as its heading, before the full
				// property list.
				if (bUseName)
					SearchProp= "Name"; 
				else
					SearchProp="Caption";

				sb.Append("----- " + strCaption + " -----" + 
					System.Environment.NewLine);
		
				int i=0 ;

				// The query is built by concatenation, for example "SELECT * FROM Win32_Product
				// WHERE Caption like 'Microsoft .Net Framework%'"; with an empty strWhere it ends
				// in a space.
				ManagementObjectSearcher searcher=new ManagementObjectSearcher("SELECT * FROM " + strClass + " " + strWhere);

				foreach (ManagementObject service in searcher.Get()) 
				{
					// The heading value runs straight into the first " -Name : value" row with no
					// line break, and a null heading value throws here, which ends the whole
					// section.
					sb.Append(service.GetPropertyValue(SearchProp).ToString().Trim());

					foreach (PropertyData Proper in service.Properties)
					{
						// Convert.ToString gives an empty string for a null value and the type
						// name for an array value, so array properties show no elements.
						sb.Append(" -" + Proper.Name +  " : " + Convert.ToString(Proper.Value) );
						sb.Append(System.Environment.NewLine);
					}

					i++ ;
				}
			}
			catch{}

			// Because the catch is empty, a failing query returns whatever was written before the
			// failure, at most the header and the rows already read.
			return sb.ToString();
		}

		#endregion

		#endregion

	}
}
