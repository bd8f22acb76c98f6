/*
 * Keeps a process-wide table of UDP listeners and passes every received message to the handlers
 * subscribed to that message's type. Listeners are keyed by group, port and local address for
 * multicast, or by port and local address for broadcast and unicast. Start methods create, start
 * and register a listener only when its key is absent, and Stop methods stop it and drop it. Both
 * tables and the multicast settings are static, so every instance shares them. Sending hands the
 * message's string form to UdpSender. Messages of a type with no subscribers are ignored.
 */
using System.Collections;
using System.Net;
using Rallerel.Herkules.SharedInterfaces.Network;

namespace Rallerel.Herkules.Kernel.Network
{
	/// <summary>
	/// Zusammenfassung für NetworkCommunicationsManager.
	/// </summary>
	public class NetworkCommunicationsManager : INetworkCommunicationsManager
	{
		private static Hashtable _udpListeners = new Hashtable();
		/// <summary>
		/// Maps a message type to a Hashtable whose keys and values are both the handler delegate.
		/// Delegates compare equal by method and target, so the same method on the same object is
		/// stored only once.
		/// </summary>
		private static Hashtable _subscriptions = new Hashtable();
		
		public NetworkCommunicationsManager()
		{
		}

		public void StartMulticastListener(IPAddress multicastGroupAddress, int port, IPAddress localAdress)
		{
			// Calling again with the same group, port and address does nothing, so a second
			// listener is never opened for one key.
			if (!_udpListeners.ContainsKey(	multicastGroupAddress.ToString() + ":"+port.ToString() + ":"+localAdress.ToString()))
			{
				UdpListener listener = new UdpListener();
				listener.InitMulticastListening(multicastGroupAddress, port, localAdress);
				listener.StartListening();
				// Every listener reports to the same static method, which does the per-type
				// routing.
				listener.OnMessageRecieved += new MessageRecievedEventHandler(listener_OnMessageRecieved);
				_udpListeners.Add(	multicastGroupAddress.ToString() + ":"+port.ToString() + ":"+localAdress.ToString(), listener);			
			}			
		}

		public void StopMulticastListener(IPAddress multicastGroupAddress, int port, IPAddress localAdress)
		{
			if (_udpListeners.ContainsKey(	multicastGroupAddress.ToString() + ":"+port.ToString() + ":"+localAdress.ToString()))
			{
				UdpListener listener = (UdpListener)_udpListeners[multicastGroupAddress.ToString() + ":"+port.ToString() + ":"+localAdress.ToString()];
				listener.StopListening();
				_udpListeners.Remove( multicastGroupAddress.ToString() + ":"+port.ToString() + ":"+localAdress.ToString());
			}
		}

		public void StartBroadcastListener(int port, IPAddress localAdress)
		{
			// The "Broadcast:" prefix keeps this key apart from a unicast listener on the same
			// port and address.
			if (!_udpListeners.ContainsKey("Broadcast:"+port.ToString()  + ":"+localAdress.ToString()))
			{
				UdpListener listener = new UdpListener();
				listener.InitBroadcastListening(localAdress, port);
				listener.StartListening();
				listener.OnMessageRecieved += new MessageRecievedEventHandler(listener_OnMessageRecieved);
				_udpListeners.Add("Broadcast:"+port.ToString()+ ":"+localAdress.ToString(), listener);			
			}
		}

		public void StopBroadcasListener(int port, IPAddress localAdress)
		{
			if (_udpListeners.ContainsKey("Broadcast:"+port.ToString()+ ":"+localAdress.ToString()))
			{
				UdpListener listener = (UdpListener)_udpListeners["Broadcast:"+port.ToString()+ ":"+localAdress.ToString()];
				listener.StopListening();
				_udpListeners.Remove("Broadcast:"+port.ToString()+ ":"+localAdress.ToString());
			}
		}

		public void StartUnicastListener(int port, IPAddress localAdress)
		{
			if (!_udpListeners.ContainsKey("Unicast:"+port.ToString()+ ":"+localAdress.ToString()))
			{
				UdpListener listener = new UdpListener();
				listener.InitUnicastListening(localAdress, port);
				listener.StartListening();
				listener.OnMessageRecieved += new MessageRecievedEventHandler(listener_OnMessageRecieved);
				_udpListeners.Add("Unicast:"+port.ToString()+ ":"+localAdress.ToString(), listener);			
			}
		}

		public void StopUnicasListener(int port, IPAddress localAdress)
		{
			if (_udpListeners.ContainsKey("Unicast:"+port.ToString()+ ":"+localAdress.ToString()))
			{
				UdpListener listener = (UdpListener)_udpListeners["Unicast:"+port.ToString()+ ":"+localAdress.ToString()];
				listener.StopListening();
				_udpListeners.Remove("Unicast:"+port.ToString()+ ":"+localAdress.ToString());
			}			
		}			
		
		#region INetworkCommunicationsManager Member

		/// <summary>
		/// Backed by a static field, so a value set through one instance is seen by all instances.
		/// </summary>
		public IPAddress McastAddress
		{
			get
			{
				return _mcastAddress;
			}
			set
			{
				_mcastAddress = value;
			}
		}

		public IPAddress LocalIPAddr
		{
			get
			{
				return _localIPAddr;
			}
			set
			{
				_localIPAddr = value;
			}
		}

		public int McastPort
		{
			get
			{
				return _mcastPort;
			}
			set
			{
				_mcastPort = value;
			}
		}

		public void SendBroadcastMessage(int port, NetworkMessage message)
		{
			// Takes its port from the argument, not from the McastPort property, as the other two
			// send methods also do.
			UdpSender.SendBroadcastMessage(port, message.ToString());
		}

		public void SendUnicastMessage(IPAddress remoteAddress, IPAddress localIPAddr, int port, NetworkMessage message)
		{
			UdpSender.SendUnicastMessage(remoteAddress, localIPAddr, port, message.ToString());
		}

		public void SendMulticastMessage(IPAddress mcastAddress, IPAddress localIPAddr, int mcastPort, NetworkMessage message)
		{
			UdpSender.SendMulticastMessage(mcastAddress, localIPAddr , mcastPort, message.ToString());			
		}

		/// <summary>
		/// Unknown types and handlers are ignored. Removing a type's last handler drops its table,
		/// so later messages of that type reach no one.
		/// </summary>
		public void UnsubscribeFromMessageType(string messageType, MessageRecievedEventHandler methodObject)
		{
			if (_subscriptions.ContainsKey(messageType))
			{
				Hashtable subscribers = (Hashtable) _subscriptions[messageType];
				
				if (subscribers.ContainsKey(methodObject))
				{
					subscribers.Remove(methodObject);

					if (subscribers.Count == 0)
					{
						_subscriptions.Remove(messageType);
					}
				}
			}			
		}

		/// <summary>
		/// The table for a type is created on its first subscription. Subscribing an equal delegate
		/// a second time is ignored.
		/// </summary>
		public void SubscribeToMessageType(string messageType, MessageRecievedEventHandler methodObject)
		{
			if (!_subscriptions.ContainsKey(messageType))
			{
				_subscriptions.Add(messageType, new Hashtable());
			}
			Hashtable subscribers = (Hashtable) _subscriptions[messageType];
			
			if (!subscribers.ContainsKey(methodObject))
			{
				subscribers.Add(methodObject, methodObject);
			}			
		}

		#endregion


		/// <summary>
		/// Static, so it is shared by all instances; stays null until set through McastAddress.
		/// </summary>
		private static IPAddress _mcastAddress = null;

		private static IPAddress _localIPAddr = null;
		
		private static int _mcastPort = 0;
		
		/// <summary>
		/// The sender is the listener that received the message, and it is passed on unchanged to
		/// every handler.
		/// </summary>
		static private void listener_OnMessageRecieved(object sender, MessageRecievedEventArgs ea)
		{
			if (_subscriptions.ContainsKey(ea.Message.MessageType))
			{
				// Hashtable order is not fixed, so handlers of one type are called in no set
				// order. A copy is walked, so a handler may subscribe or unsubscribe meanwhile.
				foreach (DictionaryEntry entry in new Hashtable((Hashtable)_subscriptions[ea.Message.MessageType]))
				{
					MessageRecievedEventHandler handler = (MessageRecievedEventHandler) entry.Value;
					
					// An exception thrown by a handler ends this loop, so the remaining handlers
					// for that message are not called.
					handler(sender, ea);
				}
			}
		}

		
	}
}
