/*
 * Holds modules in a Hashtable, receives tool clicks as ToolEvent through ToolClicked, which
 * returns nothing, and has a LoadingModule event.
 */
using System;
using System.Collections;

using Rallerel.Herkules.SharedInterfaces.GUI;

namespace Rallerel.Herkules.SharedInterfaces.Modules
{
	/// <summary>
	/// Summary description for IModuleManager.
	/// </summary>
	public interface IModuleManager 
	{
		event EventHandler LoadingModule;	
        
		void ToolClicked(ToolEvent te);

        Hashtable Modules
            {
			get;
            }     
		}
}
