using System;

namespace Rallerel.ErrorSys
{
    /// <summary>
    /// Flags die angeben welche Loginformationen im Logprogramm
    /// angezeigt werden sollen - Die gesetzten Flags überschreiben
    /// die entsprechenden Buttons des Dialogs
    /// </summary>
    [Flags]
    public enum LogAttribute
    {
        /// <summary>
        /// Zero selects no page; as a Flags value it cannot be tested with HasFlag-style masks.
        /// </summary>
        Allgemein = 0,
        /// <summary>
        /// Gibt an dass die ExceptionInfo Seite gezeigt werden soll
        /// </summary>
        ExceptionInfo = 1,
        /// <summary>
        /// Gibt an dass die AssemblyInfo Seite gezeigt werden soll
        /// </summary>
        AssemblyInfo = 2,
        /// <summary>
        /// Gibt an dass das Rechnername-Feld gezeigt werden soll
        /// </summary>
        HostInfo = 4,
        /// <summary>
        /// Gibt an dass die LoadedAssemblies Seite gezeigt werden soll
        /// </summary>
        LoadAssembly = 8,
        /// <summary>
        /// Gibt an dass der komplette StackTrace gezeigt werden soll
        /// und dass der Quellcode für jeden einzelnen Punkt verfügbar
        /// wird.
        /// </summary>
        StackTraceAll = 16,
        /// <summary>
        /// Gibt an dass der StackTrace gezeigt werden soll
        /// </summary>
        StackTrace = 32,
        /// <summary>
        /// Gibt an dass die Env-Variablen der Klasse Environment 
        /// gezeigt werden soll 
        /// </summary>
        Env = 64,
        /// <summary>
        /// All contains StackTraceAll, not StackTrace, so the full trace with source is shown.
        /// </summary>
        All = ExceptionInfo | AssemblyInfo | HostInfo | LoadAssembly |
        StackTraceAll | Env,
        /// <summary>
        /// Normal is All without Env.
        /// </summary>
        Normal = ExceptionInfo | AssemblyInfo | HostInfo | LoadAssembly | StackTraceAll,
        /// <summary>
        /// Exception shows the plain stack trace instead of the full one, and no environment
        /// variables.
        /// </summary>
        Exception = ExceptionInfo | AssemblyInfo | HostInfo | LoadAssembly | StackTrace,
        /// <summary>
        /// Min shows only the assembly page and the host name.
        /// </summary>
        Min = AssemblyInfo | HostInfo,
        Info = AssemblyInfo | HostInfo | StackTraceAll
    }
}
