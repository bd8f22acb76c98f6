/*
 * Sends NetworkMessage values by broadcast to a port, by multicast to a group address and port, or
 * by unicast to one remote address. The multicast and unicast methods also take the local
 * IPAddress. Handlers are subscribed and unsubscribed per message-type string.
 */
using System.Net;

namespace Rallerel.Herkules.SharedInterfaces.Network
{
	/// <summary>
	/// Summary description for INetworkCommunicationsManager.
	/// </summary>
	public interface INetworkCommunicationsManager
	{
		void SubscribeToMessageType( string messageType, MessageRecievedEventHandler methodObject);
		void UnsubscribeFromMessageType(string messageType, MessageRecievedEventHandler methodObject);
        void SendBroadcastMessage(int port, NetworkMessage message);
        void SendMulticastMessage(IPAddress mcastAddress,
            IPAddress localIPAddr,
            int mcastPort,
            NetworkMessage message);

        void SendUnicastMessage(IPAddress remoteAddress,
        IPAddress localIPAddr,
        int port,
        NetworkMessage message);
        
	}
}
