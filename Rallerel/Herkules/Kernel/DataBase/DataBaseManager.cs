using System;
using System.Collections;
using System.Xml;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Rallerel.Herkules.SharedInterfaces.DataBase;
using Rallerel.Herkules.SharedInterfaces.Attributes;

namespace Rallerel.Herkules.Kernel.DataBase
{
	/// <summary>
	/// Summary description for DataBaseManager.
	/// </summary>
	public class DataBaseManager : IDataBaseManager
	{
		private string sBasePath;
		private string sDalSuffix;

		
		/// <summary>
		/// The table is static but recreated by every constructor, so creating a second manager
		/// discards all layers registered through earlier instances.
		/// </summary>
		private static Hashtable htDataBaseList;

		/// <summary>
		/// Constructor for DataBaseManager class.
		/// </summary>
		public DataBaseManager()
		{
			htDataBaseList = new Hashtable();
			BasePath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Dal";
			DALSuffix = "dll";
		}

		/// <summary>
		/// Handles the base path according all DataAccesLayer dll's.
		/// </summary>
		public string BasePath
		{
			get
			{
				return sBasePath;
			}
			set
			{
				sBasePath = value;
			}
		}

		/// <summary>
		/// Handle the suffix for all DataAccesLayer dll's (Because it is no referencable property)
		/// </summary>
		public string DALSuffix
		{
			get
			{
				return sDalSuffix;
			}
			set
			{
				sDalSuffix = value;
			}
		}

		/// <summary>
		/// Load data access layers.
		/// </summary>
		public void LoadDataAccessLayers()
		{
			string fn = Assembly.GetExecutingAssembly().Location;
			fn = System.IO.Path.GetDirectoryName(fn);
			// The HerkulesSys layer beside the executable is loaded before the Dal subfolder; if
			// the same identifier appears twice, the later Add throws.
			if (File.Exists(fn + "\\Dal.HerkulesSys.dll"))
			{
				LoadDataAccessLayer(fn + "\\Dal.HerkulesSys.dll");
			}
			// GetFiles throws when the Dal folder does not exist, and that exception is not caught
			// here.
			string[] mdals = Directory.GetFiles(BasePath, "*." + DALSuffix);
			foreach (string s in mdals)
			{
				LoadDataAccessLayer(s);
			}
		}

		/// <summary>
		/// Load specified file as an asssembly and registers the defined DataAccessLayer.
		/// </summary>
		/// <param name="fileName">file to load</param>
		public void LoadDataAccessLayer(string fileName)
		{
			try
			{
				// Only BadImageFormatException (non-.NET files) is ignored silently; other load
				// failures propagate to the caller.
				Assembly dal2 = Assembly.LoadFrom(fileName);
				object[] t = dal2.GetCustomAttributes(typeof(DataAccessLayerAttribute), true);
				if (t.Length > 0)
				{
					foreach (DataAccessLayerAttribute da in t)
					{
						Type tt = dal2.GetType(da.DataAccessLayerTypeName);
						if (tt != null && tt.IsPublic && tt.IsClass && tt.IsSubclassOf(typeof(BaseDal)))
						{
							try
							{
								BaseDal dal = (BaseDal) Activator.CreateInstance(tt);
								// The layer is registered before its config is applied, so a
								// config error leaves a registered layer with partial parameters.
								InsertDataBaseAccessLayer(dal, dal.Identifier);
								if (File.Exists(fileName + ".config"))
								{
									InitParameters(dal, fileName + ".config");
								}
							}
							catch(Exception ex)
							{
								MessageBox.Show("Database Layer (" + tt.FullName + ") konnte nicht geladen werden\nGrund:\n" + ex.Message);
							}
						}
					}
				}
			}
			catch(BadImageFormatException)
			{
			}
		}

		private void InitParameters(BaseDal dal, string ConfigFile)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(ConfigFile);
			if (doc.GetElementsByTagName("Configuration").Count > 0)
			{
				XmlNode conf = doc.GetElementsByTagName("Configuration")[0];
				foreach(XmlNode param in conf.ChildNodes)
				{
					// Each child element of the first Configuration element becomes a parameter
					// keyed by its tag name; a repeated tag name is passed to Add twice.
					dal.ConnectionParameters.Add(param.Name, param.InnerText);
				}
			}
		}

		/// <summary>
		/// Handles the list of registered data access layers.
		/// </summary>
		public Hashtable DataBaseList
		{
			get
			{
				return htDataBaseList;
			}
		}

		public BaseDal this[string dataBaseIdentifyer]
		{
			get
			{
				return GetDataBaseAccessLayer(dataBaseIdentifyer);
			}
		}

		/// <summary>
		/// Gets a registered data access layer by his identifier.
		/// </summary>
		/// <param name="dataBaseIdentifyer">Dal identifier.</param>
		/// <returns>DataAccessLayer who identified by parameter.</returns>
		public BaseDal GetDataBaseAccessLayer(string dataBaseIdentifyer)
		{
			BaseDal bd = (BaseDal)DataBaseList[dataBaseIdentifyer];

			return bd;
		}

		/// <summary>
		/// Insert an data access layer instance.
		/// </summary>
		/// <param name="dataAccessLayer">Instance of data access layer to register</param>
		/// <param name="dataBaseIdentifier">DAL identifier</param>
		public void InsertDataBaseAccessLayer(BaseDal dataAccessLayer, string dataBaseIdentifier)
		{
			// Hashtable.Add throws on a duplicate identifier; lookups for an unknown identifier
			// return null.
			DataBaseList.Add(dataBaseIdentifier, dataAccessLayer);
		}
	}
}
