/*
 * Keeps form factories in a hashtable keyed by their Guid and loads them from the DLLs in
 * BasePath, which starts as a Gui folder beside the executing assembly. LoadPresentationLayers
 * loads each DLL, reads its UserInterfaceLayerAttribute entries, creates each named type that
 * implements IFormFactory and passes the new instance to RegisterFormFactory. The first
 * registration fixes DisplayType, and later ones keep it unless it is set back to None.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using Rallerel.Herkules.SharedInterfaces.Attributes;
using Rallerel.Herkules.SharedInterfaces.Factorys;

namespace Rallerel.Herkules.Kernel.Factorys
{
	/// <summary>
	/// Hält die Form-Factorys nach ihrer Id und lädt die Präsentationsschichten aus BasePath.
	/// </summary>
	public class FormFactoryManager : IFormFactoryManager
	{
		private Hashtable htFactories = new Hashtable();
		private DisplayType dtDisplayType = DisplayType.None;
		private string sBasePath;

		public FormFactoryManager()
		{
			BasePath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Gui";
		}

		public string BasePath
		{
			get { return sBasePath; }
			set { sBasePath = value; }
		}

		public DisplayType DisplayType
		{
			get { return dtDisplayType; }
			set { dtDisplayType = value; }
		}

		public IFormFactory this[Guid factoryId]
		{
			// An unknown id gives null, because the Hashtable indexer returns null for a missing
			// key.
			get { return (IFormFactory)htFactories[factoryId]; }
		}

		public void RegisterFormFactory(IFormFactory factory, Guid factoryId, DisplayType type)
		{
			// Registering an id again replaces the earlier factory without throwing, which
			// Hashtable.Add would do.
			htFactories[factoryId] = factory;
			if (DisplayType == DisplayType.None)
				DisplayType = type;
		}

		/// <summary>
		/// Erzeugt aus jeder Assembly in BasePath die Factory, die ihr UserInterfaceLayerAttribute
		/// nennt, und registriert sie.
		/// </summary>
		public void LoadPresentationLayers()
		{
			if (!Directory.Exists(BasePath))
				return;
			foreach (string file in Directory.GetFiles(BasePath, "*.dll"))
			{
				Assembly assembly;
				try
				{
					assembly = Assembly.LoadFrom(file);
				}
				catch (BadImageFormatException)
				{
					continue;
				}
				foreach (UserInterfaceLayerAttribute attribute in assembly.GetCustomAttributes(typeof(UserInterfaceLayerAttribute), true))
				{
					// Assembly.GetType returns null for a name the assembly does not hold, so such
					// entries are skipped; Activator.CreateInstance needs a public parameterless
					// constructor.
					Type type = assembly.GetType(attribute.UserInterfaceLayerTypeName);
					if (type != null && typeof(IFormFactory).IsAssignableFrom(type))
					{
						IFormFactory factory = (IFormFactory)Activator.CreateInstance(type);
						RegisterFormFactory(factory, factory.FactoryId, factory.DisplayType);
					}
				}
			}
		}
	}
}
