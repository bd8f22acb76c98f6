using System;

namespace Rallerel.Herkules.SharedInterfaces.Network
{
	/// <summary>
	/// Enumeration zur Definition der Sperrarten die für die
	/// Datenbankobjekte vorhanden sind.
	/// </summary>
	[Flags]
	public enum LockType : int
	{
		None	= 0,
		Insert	= 1,
		Update	= 2,
		Delete	= 4,
		Select	= 8,
		/// <summary>
		/// Modify is 7, covering every write; All is 15 and adds Select.
		/// </summary>
		Modify	= Update | Delete | Insert,
		All		= Update | Delete | Insert | Select
	}
}
