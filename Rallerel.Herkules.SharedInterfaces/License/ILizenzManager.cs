/*
 * Read-only state: attached dongles as DongleData, IsDemoVersion, IsMasterUser,
 * AktuelleSeriennummer and ProgrammId. Each of the last four has its own change event, while
 * AttachedDongles has none. KeyManager is the only settable member.
 */
using System;
using Rallerel.Herkules.SharedInterfaces.Dongle;

namespace Rallerel.Herkules.SharedInterfaces.License
{
 
	/// <summary>
	/// Summary description for ILizenzManager.
	/// </summary>
	public interface ILizenzManager
	{
        DongleData[] AttachedDongles
        { 
            get;
        }

		bool IsDemoVersion
        {
            get;
        }

        bool IsMasterUser
        {
            get;
        }

        string AktuelleSeriennummer
        {
            get;
        }

        int ProgrammId
            {
            get;
            }


		event EventHandler OnSeriennummerChanged;

        event EventHandler OnProgrammIdChanged;

        event EventHandler OnDemoStatusChanged;

        event EventHandler OnMasterUserStatusChanged;


        IKeyManager KeyManager
        {
            get;
            set;
        }

	}

}
