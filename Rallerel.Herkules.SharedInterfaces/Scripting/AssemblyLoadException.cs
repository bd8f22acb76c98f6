/*
 * Exception that carries the Assembly whose load failed, alongside the usual message and optional
 * inner exception.
 */
using System;
using System.Reflection;

namespace Rallerel.Herkules.SharedInterfaces.Scripting 
{
	/// <summary>
	/// Implementation of Sytem.Exception for Assembly Load errors
	/// </summary>
	public class AssemblyLoadException : Exception 
	{
		/// <summary>
		/// Set only by the constructors; no constructor checks it for null.
		/// </summary>
		private Assembly _failedAssembly;

		public AssemblyLoadException(Assembly failedAssembly, string message) : base(message)
		{
			_failedAssembly = failedAssembly;
		}
		public AssemblyLoadException(Assembly failedAssembly, string message, Exception innerException) : base(message, innerException)
		{
			_failedAssembly = failedAssembly;
		}
		/// <summary>
		/// Uses the base Exception's default message.
		/// </summary>
		public AssemblyLoadException(Assembly failedAssembly) : base()
		{
			_failedAssembly = failedAssembly;
		}
		
		/// <summary>
		/// Returns whatever the thrower passed, which may be null.
		/// </summary>
		public Assembly FailedAssembly 
		{
			get { return _failedAssembly; }
		}
	}
}
