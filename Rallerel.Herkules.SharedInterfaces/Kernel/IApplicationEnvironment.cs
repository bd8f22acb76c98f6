/*
 * Read-only view of the running session: the active user and all logged-on users, the active
 * terminal, computer and branch, the start-up parameters and the application path.
 */
using System;
using System.Collections.Generic;

namespace Rallerel.Herkules.SharedInterfaces.Kernel
{
	/// <summary>
	/// Summary description for IApplicationEnvironment.
	/// </summary>
    public interface IApplicationEnvironment
    {

		User ActiveUser
			{
			get;
			}

		List<User> LoggedOnUsers
			{
			get;
			}

		Terminal ActiveTerminal
			{
			get;
			}

		/// <summary>
		/// Only terminal and computer changes have events here; ActiveUser and ActiveBranch expose
		/// none.
		/// </summary>
		event EventHandler ActiveTerminalChanged;

		Computer ActiveComputer
			{
			get;
			}

		event EventHandler ActiveComputerChanged;

		Branch ActiveBranch
			{
			get;
			}

        String[] StartUpParameter
            {
            get;
            }

        string ApplicationPath
        {
            get;
        }

    }

}
