using System;
using System.Collections;
using System.IO;
using System.Reflection;

using Rallerel.Herkules.SharedInterfaces.GUI;
using Rallerel.Herkules.SharedInterfaces.Modules;

namespace Rallerel.Herkules.Kernel.Modules
{
	/// <summary>
	/// Lädt die Module (Assemblys "*.ModuleSuffix" aus BasePath), erzeugt jede öffentliche
	/// ModuleBase-Klasse, deren ModuleType zu ModuleTypes passt, und hält sie nach ModuleId.
	/// </summary>
	public class ModuleManager : IModuleManager
	{
		private string sBasePath;
		private string sModuleSuffix;
		private ModuleType mtModuleTypes;
		private Hashtable htModules;

		public ModuleManager()
		{
			htModules = new Hashtable();
			BasePath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Modules";
			ModuleSuffix = "dll";
			ModuleTypes = ModuleType.All;
		}

		public event EventHandler LoadingModule;

		public string BasePath
		{
			get { return sBasePath; }
			set { sBasePath = value; }
		}

		public string ModuleSuffix
		{
			get { return sModuleSuffix; }
			set { sModuleSuffix = value; }
		}

		/// <summary>
		/// Nur Module, deren ModuleType einen dieser Typen enthält, werden geladen.
		/// </summary>
		public ModuleType ModuleTypes
		{
			get { return mtModuleTypes; }
			set { mtModuleTypes = value; }
		}

		public Hashtable Modules
		{
			get { return htModules; }
		}

		public void LoadModules()
		{
			foreach (string file in Directory.GetFiles(BasePath, "*." + ModuleSuffix))
			{
				LoadModule(file);
			}
		}

		public void LoadModule(string fileName)
		{
			Assembly assembly;
			try
			{
				assembly = Assembly.LoadFrom(fileName);
			}
			catch (BadImageFormatException)
			{
				return;
			}
			foreach (Type type in assembly.GetTypes())
			{
				if (type.IsPublic && type.IsClass && !type.IsAbstract && type.IsSubclassOf(typeof(ModuleBase)) && !IsLoaded(type))
				{
					ModuleBase module = (ModuleBase)Activator.CreateInstance(type);
					if ((module.ModuleType & ModuleTypes) != 0 && !Modules.ContainsKey(module.ModuleId))
					{
						if (LoadingModule != null)
							LoadingModule(module, EventArgs.Empty);
						module.RegisterKernel(Kernel.Instance, true);
						Modules.Add(module.ModuleId, module);
					}
				}
			}
		}

		/// <summary>
		/// Ein Modul dieser Klasse ist schon geladen (auch aus einer anderen Kopie der Datei).
		/// </summary>
		private bool IsLoaded(Type type)
		{
			foreach (ModuleBase module in Modules.Values)
			{
				if (module.GetType().AssemblyQualifiedName == type.AssemblyQualifiedName)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Lädt die Module und startet ihre Worker-Threads.
		/// </summary>
		public void StartModuleLoading()
		{
			LoadModules();
			foreach (ModuleBase module in Modules.Values)
			{
				module.StartWorkerThreads();
			}
		}

		public void StopWorkerThreads()
		{
			foreach (ModuleBase module in Modules.Values)
			{
				module.StopWorkerThreads();
			}
		}

		/// <summary>
		/// Gibt die geladenen Module frei.
		/// </summary>
		public void StopModuleLoading()
		{
			Modules.Clear();
		}

		/// <summary>
		/// Reicht das Tool-Ereignis an die Module weiter, bis eines es behandelt.
		/// </summary>
		public void ToolClicked(ToolEvent te)
		{
			foreach (ModuleBase module in Modules.Values)
			{
				if (module.HandleEvent(te))
					break;
			}
		}
	}
}
