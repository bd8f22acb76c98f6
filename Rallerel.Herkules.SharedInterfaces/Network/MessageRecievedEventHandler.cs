using System;

namespace Rallerel.Herkules.SharedInterfaces.Network
{
	/// <summary>
	/// Summary description for MessageRecievedEventHandler.
	/// </summary>
	public delegate void MessageRecievedEventHandler(Object sender, MessageRecievedEventArgs ea);
}
