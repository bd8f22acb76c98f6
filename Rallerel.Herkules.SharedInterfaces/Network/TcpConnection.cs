namespace Rallerel.Herkules.SharedInterfaces.Network 
{
	using System;
	using System.ComponentModel; 
	using System.Net;
	using System.Net.Sockets;
	using System.Threading;
	using System.Collections;

	/// <summary>
	/// Summary description for TcpConnection.
	/// </summary>
	public class TcpConnection : System.ComponentModel.Component
	{
		public TcpConnection()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public TcpConnection(IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}
		/// <summary>
		/// Startets den Tcp Server
		/// </summary>
		/// <param name="localAddr">Die IP-Addresse des Servers</param>
		/// <param name="port">Der Port des Servers</param>
		public void StartServer(IPAddress localAddr,int port)
		{
			Port=port;
			_listener=new TcpListener(localAddr,port);
			_listener.Start();
			_serverThread=new Thread(new ThreadStart(ServerThreadMethod));
			_serverThread.Start();	
		}

		/// <summary>
		/// Startet einen TCSP Server
		/// </summary>
		/// <param name="port">Der Protzu öffnen</param>
		[Obsolete("Bitte verwendet in Zukunft die Methode StartServer(IPAddress localAddr, int port)!",false)]
		public void StartServer(int port)
		{
			IPAddress localAddr=Dns.Resolve("localhost").AddressList[0];
			StartServer(localAddr,port);
		}


		/// <summary>
		/// Die ThreadMethode des Servers
		/// </summary>
		public void ServerThreadMethod()
		{
			while(true)
			{
				// AcceptTcpClient blocks until a client connects, so this loop only ends when
				// StopServer aborts the thread or the listener is stopped.
				TcpClient connection=_listener.AcceptTcpClient();
        if (connection!=null)		
        {
          // A connection is kept only if at least one handler is attached; with no subscriber it
          // is closed at once, so the client sees the connection drop.
          if(!RaiseOnConnectionAccepted(connection)) //Wenn die Verbindung nicht angenommen wurde...
          {				
            // The socket and the TcpClient are both closed so that neither the socket nor the
            // client wrapper stays open for a rejected client.
            connection.Client.Close();
            connection.Close(); 		
          }	
        }
			}
		}
		/// <summary>
		/// Registriert einen Thread in der Liste der von TCPConnection kontrollierten Threads
		/// </summary>
		/// <param name="thread"></param>
		public void RegisterTcpServerThread(TcpServerThread thread)
		{		
			_threads.Add(thread);
		}

		#region Events
		#region OnServerStoped
		private EventHandler _onServerStoped;
		public event EventHandler OnServerStoped
		{
			add
			{
				// Adding and removing handlers under the same lock keeps concurrent subscribers
				// from losing each other's delegates.
				lock(this)
				{
					_onServerStoped+=value;
				}
			}
			remove
			{
				lock(this)
				{
					_onServerStoped-=value;
				}
			}
		}
		#endregion
		#region OnConnectionAccepted
		private EventHandler<ConnectionAcceptedEventArgs> _onConnectionAccepted;
		public event EventHandler<ConnectionAcceptedEventArgs> OnConnectionAccepted
		{
			add
			{
				lock(this)
				{
					_onConnectionAccepted+=value;
				}
			}
			remove
			{
				lock(this)
				{
					_onConnectionAccepted-=value;
				}
			}
		}
		/// <summary>
		/// Returns true as soon as any handler exists, whatever the handlers do with the
		/// connection; ownership of the TcpClient passes to them.
		/// </summary>
		private bool RaiseOnConnectionAccepted(TcpClient connection)
		{
			if(_onConnectionAccepted!=null)
			{
				_onConnectionAccepted(this,new ConnectionAcceptedEventArgs(connection));
				return true;
			}
			else
				return false;
		}
		#endregion
		#endregion


		/// <summary>
		/// Beendet den TCS- Server
		/// </summary>
		public void StopServer()
		{
			int timer=0;
			if(_serverThread!=null)
			{
				// The accept thread is aborted before the workers are stopped, so no new
				// connection is handed out while they shut down.
				_serverThread.Abort();
			}
			// The thread list is static, so every TcpConnection instance stops the workers
			// registered by all instances.
			foreach(TcpServerThread tcpThread in _threads)
			{
				timer=0;
				
				tcpThread.Stop=true;
				// Each worker gets about ten one-second polls to finish after Stop is set; after
				// that it is aborted once and no longer waited for.
				while(tcpThread.Running)
				{
					if(timer==10)
					{
						tcpThread.Abort();
						break;
					}
					else
					{
						Thread.Sleep(1000);
						timer++;
					}
				}

			}
			// Subscribers are notified before the listener is stopped, so during the event the
			// port is still bound.
			if(_onServerStoped!=null)
			{
				_onServerStoped(this,new EventArgs());
			}
			
			if(_listener!=null)
			{
				_listener.Stop();
				_listener=null;
			}

		}
		/// <summary>
		/// Öffne eine Verbindung zu einem TCP Servier
		/// </summary>
		/// <param name="hostname">Servername oder IP Adresse</param>
		/// <param name="port">Der Server Port</param>
		/// <returns>Ein TCPClient- Object</returns>
		public TcpClient Connect(string hostname,int port)
		{
			TcpClient connection=new TcpClient(hostname,port);
			return connection;
		}

		/// <summary>
		/// Öffne eine Verbindung zu einem TCP Servier
		/// </summary>
		/// <param name="address">Servername oder IP Adresse</param>
		/// <param name="port">Der Server Port</param>
		/// <returns>Ein TCPClient- Object</returns>
		public TcpClient Connect(IPAddress address,int port)
		{
			IPEndPoint endpoint=new IPEndPoint(address,port);
			TcpClient connection=new TcpClient();
			connection.Connect(endpoint);
			return connection;
		}
		#region Properties

		/// <summary>
		/// Der Port vom TCP- Server
		/// </summary>
		public int Port
		{
			get
			{
				return _port;
			}
			set
			{
				_port=value;
			}
		}

		#endregion
		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose (disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		#region Variables
		/// <summary>
		/// Static, so registered threads are shared across all instances and are never removed from
		/// the list.
		/// </summary>
		private static ArrayList _threads=new ArrayList();
		private int                         _port;
		private TcpListener      _listener = null;
		private Thread           _serverThread    = null;

		private System.ComponentModel.IContainer components = null;
		#endregion
	}

	public class ConnectionAcceptedEventArgs:EventArgs
	{
		#region Variables
		private TcpClient _connection;
		#endregion

		public ConnectionAcceptedEventArgs(TcpClient connection)
		{
			_connection=connection;
		}

		#region Properties
		/// <summary>
		/// Die Verbindung zum entfernten TCP Client
		/// </summary>
		public TcpClient Connection
		{
			get
			{
				return _connection;
			}
		}
		#endregion
		
	}

}
