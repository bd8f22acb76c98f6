/*
 * Event data that carries one Kernel.User, given to the constructor and replaceable through the
 * User setter.
 */
using System;

namespace Rallerel.Herkules.SharedInterfaces.Logon
{
	/// <summary>
	/// Zusammenfassung für LogonManagerEventArgs.
	/// </summary>
	public class LogonManagerEventArgs:EventArgs
	{
		public LogonManagerEventArgs(Rallerel.Herkules.SharedInterfaces.Kernel.User user)
		{
			User=user;
		}
		private Rallerel.Herkules.SharedInterfaces.Kernel.User _user;

		public Rallerel.Herkules.SharedInterfaces.Kernel.User User
		{
			get
			{
				return _user;
			}
			set
			{
				_user=value;
			}
		}


	}
}
