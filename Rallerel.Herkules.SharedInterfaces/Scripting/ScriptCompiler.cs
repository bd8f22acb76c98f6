using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.CSharp;
using Microsoft.VisualBasic;

namespace Rallerel.Herkules.SharedInterfaces.Scripting 
{
	/// <summary>
	/// Compiles C# or VB source at runtime into an assembly. Loaded assemblies are always added as
	/// references. Errors from the last compile stay available in CompilerErrors.
	/// </summary>
	public class ScriptCompiler  
	{
		private CompilerErrorCollection compilerErrors = null;
	
		public ScriptCompiler()
		{
		}
	
		/// <summary>
		/// Creates a new instance of an Assembly from a specified file
		/// </summary>
		/// <param name="filename">A File that contains the source code of the model</param>
		/// <returns>A new instance of an Assembly that represents the specified file</returns>
		public Assembly CreateAssemblyFromFile(string filename)
		{
			ArrayList array = new ArrayList();
			array.Add(filename);
			// Fresh empty lists are passed because the three-argument overload appends to the
			// references list.
			return this.CreateAssemblyFromFile(array, new ArrayList(), false);
		}
	
		/// <summary>
		/// Creates a new instance of an Assembly from a specified file
		/// </summary>
		/// <param name="filename">A File that contains the source code of the model</param>
		/// <param name="references">The namespaces to import</param>
		/// <returns>A new instance of an Assembly that represents the specified file</returns>
		public Assembly CreateAssemblyFromFile(string filename, IList references)
		{
			ArrayList array = new ArrayList();
			array.Add(filename);
			return this.CreateAssemblyFromFile(array, references, false);
		}
	
		/// <summary>
		/// Creates a new instance of an Assembly for the specified file list
		/// </summary>
		/// <param name="filenames">The files to compile together</param>
		/// <returns>A new instance of an Assembly that represents the specified file list</returns>
		public Assembly CreateAssemblyFromFile(IList filenames)
		{
			ArrayList array = new ArrayList();
			return this.CreateAssemblyFromFile(filenames, array, false);
		}
	
		/// <summary>
		/// Creates a new instance of an Assembly for the specified file list and with the specified compile options
		/// </summary>
		/// <param name="filenames">The files to compile together</param>
		/// <param name="references">The resources to be imported by the source code</param>
		/// <returns>A new instance of an Assembly that represents the specified file list</returns>
		public Assembly CreateAssemblyFromFile(IList filenames, IList references, bool Debug)
		{
			string fileExt = null;
	
			//confirm that all files are of the same type
			foreach (string name in filenames)
			{
				string extension = Path.GetExtension(name);
				if (fileExt == null)
				{
					fileExt = extension;
				}
				else if (fileExt != extension)
				{
					throw new ArgumentException("All files in the file list must be of the same type.");
				}
			}
	
			// Cleared first, so CompilerErrors never shows errors from an earlier compile after a
			// successful one.
			compilerErrors = null;
			CodeDomProvider provider = null;
			switch (fileExt)
			{
				case ".cs":
					provider = new CSharpCodeProvider();
					break;
				case ".vb":
					provider = new VBCodeProvider();
					break;
				default:
					throw new InvalidOperationException("Script files must have a .cs, .vb, or .js extension, for C#, Visual Basic.NET, or JScript respectively.");
			}
	
			CompilerParameters compilerParams = new CompilerParameters();
			compilerParams.CompilerOptions = "/target:library /optimize";
			compilerParams.GenerateExecutable = false;
			// In debug mode the assembly and symbols go to a temp file so a debugger can load
			// them. Otherwise the assembly is built in memory only.
			compilerParams.GenerateInMemory = ! Debug;
			compilerParams.IncludeDebugInformation = Debug;
	
			// GetTempFileName creates an empty file on disk, and the compiler then overwrites it.
			if (Debug) compilerParams.OutputAssembly = Path.GetTempFileName();
	
			//Import currently loaded assemblies
			foreach(string refs in this.GetLoadedAssemblyReferenzes())
			{
				// This adds to the caller's list. A fixed-size list or array passed as references
				// throws NotSupportedException here.
				references.Add(refs);
			}
	
			//locate the specified resources if they are not in the PATH, Current Dir, or ExecutableDir
			references = LocateResourceFiles(references);
	
			//import the resource list
			foreach (string refs in references)
			{
				// Paths already referenced are skipped, so the same assembly is not passed to the
				// compiler twice.
				if (!compilerParams.ReferencedAssemblies.Contains(refs)) 
				{
					compilerParams.ReferencedAssemblies.Add(refs);
				}
			}
	
			//compile the source files
			CompilerResults cr = provider.CompileAssemblyFromFile(compilerParams,(string[])ArrayList.Adapter(filenames).ToArray(typeof(string)));
	
			// Errors also holds warnings; only real errors make the compile fail.
			if (cr.Errors.HasErrors)
			{
				compilerErrors = cr.Errors;
				throw new Exception("Compiler error(s) encountered and saved to AssemblyFactory.CompilerErrors");
			}
	
			Assembly generatedModelAssembly = cr.CompiledAssembly;
			return generatedModelAssembly;
		}
	
		/// <summary>
		/// Get the currently loaded assemblies referenzes
		/// </summary>
		private ArrayList GetLoadedAssemblyReferenzes()
		{
			ArrayList al = new ArrayList();
			Assembly [] curAssemblies = AppDomain.CurrentDomain.GetAssemblies();
			foreach(Assembly current in curAssemblies)
			{
				try
				{
					al.Add(current.Location);
				}
				catch
				{
				}
			}
			return al;
		}

		/// <summary>
		/// Locates the resources in the PATH, Current Directory, and Executable Directory
		/// </summary>
		/// <param name="resources">IList of the resources to locate</param>
		/// <returns>A full file path and filename</returns>
		private IList LocateResourceFiles(IList resources)
		{
			ArrayList returnList = new ArrayList();
			//Look for all the resources in the PATH, current Dir, etc...
			foreach (string strResource in resources)
			{
				if (!File.Exists(strResource))
				{
					//Look in PATH, current directory, etc...
					bool bFound = false;
					foreach (string strLibFolder in GetLibFolders())
					{
						if (File.Exists(strLibFolder + @"\" + strResource))
						{
							returnList.Add(strLibFolder + @"\" + strResource);
							bFound = true;
							break;
						}
					}
					if (!bFound)
					{
						returnList.Add(strResource);
					}
				}
				else
				{
					returnList.Add(strResource);
				}
			}
	
			//Search for duplicate entries
			for (int i = resources.Count-1; i >= 0; i--)
			{
				// Removals below can shorten the list past i.
				if (i >= resources.Count)
					continue;
				string strFile = (string) resources[i];
				int nCount = 0;
				for (int j = resources.Count-1; j >= 0 ; j--)
				{
					if (strFile == (string) resources[j]) 
					{
						nCount++;
					}
			
					if (nCount > 1)
					{
						resources.RemoveAt(j);
						nCount--;
					}
	
				}
			}
	
	
			//Re add the resources
			return returnList;
		}
	
		/// <summary>
		/// Gets the lib folders to search
		/// </summary>
		private IList GetLibFolders()
		{
			ArrayList returnList = new ArrayList();
			//Get the current directory
			string strExecutableDir = Assembly.GetEntryAssembly().Location;
			strExecutableDir = Path.GetDirectoryName(strExecutableDir);
	
			if (Environment.CurrentDirectory != strExecutableDir)
			{
				returnList.Add(Environment.CurrentDirectory );
			}
	
			returnList.Add(strExecutableDir);
			returnList.Add(strExecutableDir + @"\Modules");
			return returnList;
		}
	
		/// <summary>
		/// Create a new instance of an assembly from the source code
		/// </summary>
		/// <param name="sourceText">C# source code of the model to compile</param>
		/// <returns>A new instance of the from the source text passed</returns>
		public Assembly CreateAssemblyFromSource(string sourceText, ScriptingLanguage language)
		{
			return this.CreateAssemblyFromSource(sourceText,language,new ArrayList());
		}
	
		/// <summary>
		/// Create a new instance of an assembly from the source code and import the namespaces specified
		/// </summary>
		/// <param name="sourceText">C# source code of the model to compile</param>
		/// <param name="references">The namespaces to import</param>
		/// <returns>A new instance of the from the source text passed</returns>
		public Assembly CreateAssemblyFromSource(string sourceText, ScriptingLanguage language, IList references, bool Debug)
		{
			// Debug mode writes the source to a temp file so the debugger has a file to step
			// through, then compiles it through the file path.
			if (Debug)
			{
				ArrayList fileList = new ArrayList();
				string strTempSource = System.IO.Path.GetTempFileName();
				// The temp file is renamed to carry the language's extension, because
				// CreateAssemblyFromFile picks the compiler by extension.
				string strTempFile = Path.GetFileNameWithoutExtension(strTempSource);

				switch(language)
				{
					case ScriptingLanguage.CSharp :
						strTempFile += ".cs";
						break;
					case ScriptingLanguage.JScript :
						strTempFile += ".js";
						break;
					case ScriptingLanguage.VisualBasic :
						strTempFile += ".vb";
						break;
				}
				strTempFile = System.IO.Path.GetTempPath() + strTempFile;
				File.Move(strTempSource ,strTempFile );

				StreamWriter sw = new StreamWriter(strTempFile,false);
				sw.Write(sourceText);
				sw.Close();
				fileList.Add(strTempFile);

				return CreateAssemblyFromFile(fileList,  references, true);
				
			}
			else
			{
				compilerErrors = null;
				CodeDomProvider provider = null;
				switch(language)
				{
					case ScriptingLanguage.CSharp :
						provider = new CSharpCodeProvider();
						break;
					case ScriptingLanguage.VisualBasic :
						provider = new VBCodeProvider();
						break;
					default:
						throw new InvalidOperationException("Script files must have a .cs, .vb, or .js extension, for C#, Visual Basic.NET, or JScript respectively.");
				}
				CompilerParameters cp = new CompilerParameters();
	
				string strLibFolder = this.GetLibFolders().ToString();
				string compilerOpts = string.Format("/target:library /optimize /libpath:{0}'",strLibFolder);
				cp.GenerateExecutable = false;
				cp.GenerateInMemory = true;
				cp.IncludeDebugInformation = false;
	
				//Import currently loaded assemblies
				foreach(string refs in this.GetLoadedAssemblyReferenzes())
				{
					references.Add(refs);
				}
	
				//Locate the resources
				references = LocateResourceFiles(references);
	
				//import the resource list
				foreach (string refs in references)
				{
					if (!cp.ReferencedAssemblies.Contains(refs))
					{
						cp.ReferencedAssemblies.Add(refs);	
					}
				}
	
				// Same reference handling as the file path: loaded assemblies are added, then
				// located, then de-duplicated.
				CompilerResults cr = provider.CompileAssemblyFromSource(cp,sourceText);
				if (cr.Errors.HasErrors)
				{
					compilerErrors = cr.Errors;
					throw new Exception("Compiler error(s) encountered and saved to AssemblyFactory.CompilerErrors");
				}
				Assembly generatedAssembly = cr.CompiledAssembly;
				return generatedAssembly;
			}
	
		}
	
		/// <summary>
		/// Create a new instance of an assembly from the source code and import the namesspaces specified
		/// </summary>
		/// <param name="sourceText">C# source code of the model to compile</param>
		/// <param name="references">The namespaces to import</param>
		/// <returns>A new instance of the from the source text passed</returns>
		public Assembly CreateAssemblyFromSource(string sourceText, ScriptingLanguage language, IList references)
		{
			return this.CreateAssemblyFromSource(sourceText,language,references,false);
		}
	
		/// <summary>
		/// Returns the compiler errors from the last compile
		/// </summary>
		public CompilerErrorCollection CompilerErrors
		{
			get {return compilerErrors; }
		}
	
		/// <summary>
		/// Returns an instance of a class from the scriptingAssembly with the fullTypeName
		/// </summary>
		/// <param name="scriptingAssembly">The assembly to search for the type</param>
		/// <param name="scriptingClassFullTypeName">The full type name namespace.classname</param>
		/// <returns>An instance of the class</returns>
		public object CreateScriptClassFromAssembly(Assembly scriptingAssembly, string scriptingClassFullTypeName)
		{
			object returnObj=null;
			Type[] types = scriptingAssembly.GetTypes();
			for (int i = 0; i < types.Length; i++)
			{
				Type type = types[i];
				if (type.IsPublic && type.IsClass)
				{
					if (type.FullName == scriptingClassFullTypeName)
					{
						returnObj = Activator.CreateInstance(scriptingAssembly.GetType(scriptingClassFullTypeName));
						break;
					}
				}
			}
			return returnObj;
		}
	
		/// <summary>
		/// Returns an instance of a class from the scriptingAssembry based on the base type of the class
		/// </summary>
		/// <param name="scriptingAssembly">The assembly to search for the type</param>
		/// <param name="classBaseType">The type of the base class</param>
		/// <example>
		/// object o = mm.CreateScriptClassFromAssembly(a, typeof(AttributeDefault));
		/// </example>
		/// <returns>An instance of the class</returns>
		public object CreateScriptClassFromAssembly(Assembly scriptingAssembly, Type classBaseType)
		{
			object returnObj = null;
			Type[] types = scriptingAssembly.GetTypes();
			for (int i = 0; i < types.Length; i++)
			{
				Type type = types[i];
				if (type.IsPublic && type.IsClass)
				{
	
					if (type.BaseType == classBaseType)
					{
						returnObj = Activator.CreateInstance(scriptingAssembly.GetType(type.FullName));
						break;
					}
				}
			}
			return returnObj;
		}
	}
}
