/*
 * Contract for a registry of data access layers keyed by string identifier, read by indexer, by
 * method, or as one Hashtable.
 */
using System.Collections;

namespace Rallerel.Herkules.SharedInterfaces.DataBase 
{
	/// <summary>
	/// Summary description for IDataBaseManager.
	/// </summary>
	public interface IDataBaseManager
	{
		Hashtable DataBaseList
		{
			get;
		}
		void InsertDataBaseAccessLayer(BaseDal dataAccessLayer, string dataBaseIdentifyer);
		BaseDal this[string dataBaseIdentifyer]
		{
			get;
		}
		BaseDal GetDataBaseAccessLayer(string dataBaseIdentifyer);
	}
}
