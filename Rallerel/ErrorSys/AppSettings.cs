using System;
using System.Configuration;
using System.IO;
using System.Reflection;

namespace Rallerel.ErrorSys
{
	/// <summary>
	/// Einstellungen aus der Anwendungskonfiguration (appSettings) und Angaben zur Anwendung.
	/// </summary>
	public class AppSettings
	{
		public static bool GetConfigBoolean(string key, bool defaultValue)
		{
			string value = ConfigurationManager.AppSettings[key];
			bool result;
			return value != null && bool.TryParse(value, out result) ? result : defaultValue;
		}

		public static string GetConfigString(string key, string defaultValue)
		{
			string value = ConfigurationManager.AppSettings[key];
			return value != null ? value : defaultValue;
		}

		/// <summary>
		/// Der Text zu einem Schlüssel, leer wenn keiner konfiguriert ist.
		/// </summary>
		public static string GetString(string key)
		{
			return GetConfigString(key, "");
		}

		/// <summary>
		/// Der Produktname der Anwendung.
		/// </summary>
		public static string AppProduct
		{
			get
			{
				Assembly assembly = RisExceptionManager.ParentAssembly();
				object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
				return attributes.Length > 0 ? ((AssemblyProductAttribute)attributes[0]).Product : assembly.GetName().Name;
			}
		}

		/// <summary>
		/// Das Erstellungsdatum einer Assembly (Zeitpunkt ihrer Datei, DateTime.MinValue ohne Datei).
		/// </summary>
		public static DateTime AssemblyBuildDate(Assembly assembly)
		{
			string location = assembly.IsDynamic ? "" : assembly.Location;
			return location == "" ? DateTime.MinValue : File.GetLastWriteTime(location);
		}
	}
}
