// Stand-in of the Unity engine: Network.player and NetworkPlayer (the legacy networking API), only the player's address.
using System.Net;
using System.Net.Sockets;

namespace UnityEngine
{
	public struct NetworkPlayer
	{
		/// <summary>The first IPv4 address of this machine, or 127.0.0.1 when it has none.</summary>
		public string ipAddress
		{
			get
			{
				try
				{
					foreach (IPAddress address in Dns.GetHostAddresses(Dns.GetHostName()))
						if (address.AddressFamily == AddressFamily.InterNetwork)
							return address.ToString();
				}
				catch (SocketException)
				{
				}
				return "127.0.0.1";
			}
		}
	}

	public static class Network
	{
		public static NetworkPlayer player
		{
			get { return new NetworkPlayer(); }
		}
	}
}
