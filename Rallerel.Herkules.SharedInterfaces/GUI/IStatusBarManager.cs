using System.Collections;

namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	/// <summary>
	/// Summary description for IStatusBarManager.
	/// </summary>
	public interface IStatusBarManager 
	{
		 /// <summary>
		 /// Status bar panels in a Hashtable; the key type is not fixed by the interface.
		 /// </summary>
		 Hashtable Panels
		{
			get;
		}
	}
}
