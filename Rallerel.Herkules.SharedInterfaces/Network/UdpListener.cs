#region using directives

using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.ComponentModel;
using System.Threading;

#endregion

namespace Rallerel.Herkules.SharedInterfaces.Network
{
	/// <summary>
	/// Lauscht am angegebenen Netzwerk Endpunkt nach UDP-Nachrichten.
	/// </summary>
	public class UdpListener : Component
	{
		#region private Felder
		private ThreadStart _listeningMethod;
		private Thread _listeningThread;
		private bool _stopWorking;
		private ListenerType _listenerType;

		/// <summary>
		/// Systemsocket des Listeners.
		/// </summary>
		private Socket UdpSocket;

		/// <summary>
		/// Port des lauschenden Sockets.
		/// </summary>
		private int _udpPort;

		/// <summary>
		/// Designer container for child components, disposed with this listener.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Gets or sets the maximum length of the recieve buffer.
		/// </summary>
		private int _maxBufferLength = 2048;
		#endregion

		#region Constructoren
		/// <summary>
		/// UDP-Listener component.
		/// </summary>
		public UdpListener(System.ComponentModel.IContainer container)
		{
			///
			/// Erforderlich für die Unterstützung des Windows.Forms-Klassen-Compositions-Designer
			///
			container.Add(this);
			InitializeComponent();
		}
		public UdpListener()
		{
			///
			/// Erforderlich für die Unterstützung des Windows.Forms-Klassen-Compositions-Designer
			///
			InitializeComponent();
		}
		#endregion

		#region Disposing
		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Stopping first lets the listening thread leave its loop and close the socket before
			// base disposal.
			StopListening();
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Designer generated Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#region Control Methods
		/// <summary>
		/// Starten des Listeners.
		/// </summary>
		public void StartListening()
		{
			// One of the Init methods must run first, or the thread fails on a null UdpSocket.
			_listeningMethod = new ThreadStart(NetworkListeningMethod);
			_listeningThread = new System.Threading.Thread(_listeningMethod);
			this._stopWorking = false;
			_listeningThread.Start();
		}

		/// <summary>
		/// Stopt den Listener.
		/// </summary>
		public void StopListening()
		{
			// Only a thread in state Running is signalled; a thread not in exactly that state is
			// left alone.
			if(_listeningThread != null && _listeningThread.ThreadState == ThreadState.Running)
			{
				_stopWorking = true;
				// Gives the loop time to see the flag; the thread is not joined, so it may still
				// be closing the socket after this returns.
				Thread.Sleep(100);
				_listeningThread = null;
				_listeningMethod = null;
			}
		}
		#endregion

		/// <summary>
		/// Gets or sets the maximum length of the recieve buffer.
		/// </summary>
		public int MaxBufferLength
		{
			get{return this._maxBufferLength;}
			set{this._maxBufferLength = value;}
		}

		#region Methoden zur Erstellung unterschiedlicher Lauschtpyen

		/// <summary>
		/// Initialize a multicast listener.
		/// </summary>
		/// <param name="multicastGroupAddress">Address of the multicast group.</param>
		/// <param name="port">Port of the Multicast.</param>
		/// <param name="localAdress">Local Adress of the listener.</param>
		public void InitMulticastListening(IPAddress multicastGroupAddress, int port, IPAddress localAdress)
		{
			// Binds to the local address, then joins the group on that interface; binding must
			// come before AddMembership.
			UdpSocket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

			EndPoint ep = new IPEndPoint(localAdress, port);
			UdpSocket.Bind(ep);

			MulticastOption mcastOp = new MulticastOption( multicastGroupAddress, localAdress );
			UdpSocket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, mcastOp);
			this._listenerType = ListenerType.Multicast;
			// The receive timeout of 1000 ms bounds blocking reads.
			UdpSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 1000);
		}

		/// <summary>
		/// Initialize a unicast listener.
		/// </summary>
		/// <param name="port">Port of the unicast listener.</param>
		/// <param name="localAdress">Local Adress of the listener. Normaly IPAddress.Any.</param>
		public void InitUnicastListening(IPAddress localAdress, int port)
		{
			UdpSocket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Dgram, System.Net.Sockets.ProtocolType.Udp);

			EndPoint ep = new System.Net.IPEndPoint(localAdress, port);
			UdpSocket.Bind(ep);
			
			this._listenerType = ListenerType.Unicast;
			UdpSocket.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.ReceiveTimeout, 1000);
		}

		/// <summary>
		/// Initialize a broadcast listener.
		/// </summary>
		/// <param name="localAdress">Local Adress of the listener. Normaly IPAddress.Any.</param>
		/// <param name="port">Port of the broadcast listener.</param>
		public void InitBroadcastListening(IPAddress localAdress, int port)
		{
			UdpSocket = new Socket(System.Net.Sockets.AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

			IPEndPoint local = new IPEndPoint(localAdress, port);
			UdpSocket.Bind(local);
			this._listenerType = ListenerType.Broadcast;
			// The broadcast listener sets no receive timeout, unlike the other two.
			UdpSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
		}
		#endregion

		/// <summary>
		/// Gets the Connectiontype of the Listener.
		/// </summary>
		public ListenerType ListenerType
		{
			get{return this._listenerType;}
		}

		/// <summary>
		/// Lauschthread Methode-
		/// </summary>
		private void NetworkListeningMethod()
		{
			// Template endpoint; ReceiveFrom overwrites the copy with the sender's address.
			EndPoint RemoteIncomingData = new IPEndPoint(System.Net.IPAddress.Any, 0);

			// Solange lauschen bis der Listener gestoppt wird
			while(!_stopWorking)
			{
				// Nachrichten werden nur verarbeitet wenn jemand an den Events angemeldet ist
				if(OnMessageRecieved != null)
				{
					byte[] buffer = new Byte[MaxBufferLength];

					// Poll waits 1000 microseconds, about 1 ms, so _stopWorking is rechecked
					// often.
					if(UdpSocket.Poll(1000, SelectMode.SelectRead))
					{
						EndPoint endpoint = RemoteIncomingData;

						// Pollen könte auch etwas anderes als eine Nachricht liefern.
						int recievelength = 0;
						try
						{
							recievelength = UdpSocket.ReceiveFrom(buffer, ref endpoint);
						}
						catch(SocketException)
						{
							// Zu große Nachricht oder zurückgesetzte Verbindung: verworfen, es wird
							// weiter gelauscht.
						}
						if(recievelength > 0)
						{
							try
							{
								// Decoded as ASCII and cut to the received length; non-ASCII bytes
								// become '?'.
								string message = Encoding.ASCII.GetString(buffer, 0 ,buffer.Length).Substring(0, recievelength);

								// A parse failure in NetworkMessage.Parse or a handler error drops
								// this message; the thread goes on listening.
								MessageRecievedEventArgs eventargs = new MessageRecievedEventArgs(NetworkMessage.Parse(message), ((IPEndPoint)UdpSocket.LocalEndPoint).Address);

								if(endpoint != null)
								{
									eventargs.RemoteEndPoint = ((IPEndPoint)endpoint).Address;
								}
					
								// Handlers run on the listening thread, not the UI thread.
								OnMessageRecieved(this, eventargs);
							}
							catch(SocketException)
							{
								// Lauschtimeout erreicht.
							}
							catch(Exception)
							{
								// Fehlerhafte Nachricht oder Fehler im Handler: verworfen.
							}
						}
					}
				}
			}

			// Socket am Ende schließen
			UdpSocket.Close();
		}

		/// <summary>
		/// Gets or sets the Port of the lauscher.
		/// </summary>
		public int UdpPort
		{
			// UdpPort is only stored; the Init methods use their own port argument.
			get{return this._udpPort;}
			set{this._udpPort = value;}
		}

		#region Events
		/// <summary>
		/// Wird bei einer Erhaltenen Netzwerknachricht geworfen.
		/// </summary>
		public event MessageRecievedEventHandler OnMessageRecieved;
		#endregion

	}
}
