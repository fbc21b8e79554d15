using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace Crosstales.Helpers
{
	public static class NetHelper
	{
		/// <summary>
		/// The host's first IPv4 address as text.
		/// </summary>
		public static string getIP(string host)
		{
			return Dns.GetHostAddresses(host).First(address => address.AddressFamily == AddressFamily.InterNetwork).ToString();
		}
	}
}
