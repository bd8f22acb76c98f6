/*
 * Logs users on, optionally with a default terminal Guid, and switches users; LogOn and SwitchUser
 * both return bool. SupportsTerminals is settable, and user switches come with a Befor/After pair
 * of events.
 */
using System;
namespace Rallerel.Herkules.SharedInterfaces.Logon
{
	/// <summary>
	/// Summary description for ILogonManager.
	/// </summary>
	public interface ILogonManager
	{

		bool SupportsTerminals
		{
			get;
			set;
		}

		bool LogOn();

		bool LogOn(Guid defaultTerminalId);

		bool SwitchUser();

		event EventHandler BeforUserSwitched;

		event EventHandler AfterUserSwitched;

		event EventHandler<LogonManagerEventArgs> AfterUserLoggedOn;

		event EventHandler<LogonManagerEventArgs> AfterUserLoggedOff;
	}
}
