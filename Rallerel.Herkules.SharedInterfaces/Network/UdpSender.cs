using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Rallerel.Herkules.SharedInterfaces.Network
{
	/// <summary>
	/// Fire-and-forget UDP helpers over IPv4; each call opens, sends on and closes its own socket,
	/// also when binding or sending fails.
	/// </summary>
	public class UdpSender
	{
		public UdpSender()
		{
		}

		/// <summary>
		/// The text is sent as ASCII, so characters outside ASCII arrive as '?'.
		/// </summary>
		public static void  SendUnicastMessage(IPAddress destAddress, IPAddress localIPAddr, int port, string message)
		{
			Socket s;
			s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
			try
			{
				IPEndPoint ipLocal;
				// Attaching a local endpoint to the Socket
				ipLocal = new IPEndPoint(localIPAddr, 0);
				// Port 0 lets the system choose the source port; binding selects the sending
				// interface.
				s.Bind(ipLocal);
				IPEndPoint ipep2 ;
		
				ipep2 = new IPEndPoint(destAddress, port);
				//送信
				s.SendTo(Encoding.ASCII.GetBytes(message), ipep2);
			}
			finally
			{
				s.Close();
			}
		}

		public static void  SendBroadcastMessage(int port, string message)
		{
			Socket s;
			s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
			try
			{
				IPEndPoint ipBroadcast;
				ipBroadcast = new IPEndPoint(IPAddress.Broadcast, port);
				// Without the Broadcast option, sending to the broadcast address is refused by the
				// socket.
				s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
				s.SendTo(Encoding.ASCII.GetBytes(message), ipBroadcast);
			}
			finally
			{
				s.Close();
			}
		}

		/// <summary>
		/// Joins the group on localIPAddr before sending to mcastAddress on mcastPort;
		/// ASCII-encoded like the others.
		/// </summary>
		public static void  SendMulticastMessage(IPAddress mcastAddress, IPAddress localIPAddr, int mcastPort, string message)
		{
			Socket s;
			s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
			try
			{

				// Attaching a local endpoint to the Socket
				IPEndPoint ipLocal;
				ipLocal = new IPEndPoint(localIPAddr, 0);
				s.Bind(ipLocal);

				//マルチキャストグループに参加	
				MulticastOption mcastOption ;
				mcastOption = new MulticastOption(mcastAddress, localIPAddr);
				s.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, mcastOption);
				//送信先エンドポイント
				IPEndPoint ipep2 = new IPEndPoint(mcastAddress, mcastPort);
				s.SendTo(Encoding.ASCII.GetBytes(message), ipep2);
			}
			finally
			{
				s.Close();
			}
		}
	}
}
