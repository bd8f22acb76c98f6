/*
 * Contract for a dialog form, built on IModuleBaseForm, that holds a user name, a password and a
 * selected terminal out of a terminal list, both typed as object. It also holds flags for whether
 * terminals and user accounts are supported.
 */
using System;
using System.Windows.Forms;
using Rallerel.Herkules.SharedInterfaces.GUI;

namespace Rallerel.Herkules.SharedInterfaces.GUI
{

	/// <summary>
	/// Summary description for IAnmeldeFenster.
	/// </summary>
	public interface IAnmeldeDialog: IModuleBaseForm
	{
		string UserName
		{
			set;
			get;
		}
		string Password
		{
			set;
			get;
		}
		object Terminal
		{
			set; 
			get;
		}
		Object[] TerminalList
		{
			set;
			get;
		}
		bool SupportsTerminals
		{
			set;
			get;
		}
		bool SupportsUserAccounts
		{
			set;
			get;
		}
	}
	
}
