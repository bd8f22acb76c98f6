namespace Rallerel.Herkules.SharedInterfaces.Network
{
	/// <summary>
	/// Enumeration für den Typ des UDP-Listener
	/// </summary>
	public enum ListenerType : int
	{
		/// <summary>
		/// UDP listener modes, matching the three send methods.
		/// </summary>
		Unicast		= 0,
		Multicast	= 1,
		Broadcast	= 2,
	}

}
