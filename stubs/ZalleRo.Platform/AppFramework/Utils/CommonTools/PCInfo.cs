// Stand-in for the framework's information about this computer.
using System.Linq;
using System.Net.NetworkInformation;

namespace ZalleRo.AppFramework.Utils.CommonTools
{
	public static class PCInfo
	{
		/// <summary>The hardware address of the first working network adapter (e.g. "00:1A:2B:3C:4D:5E"); empty when there is none.</summary>
		public static string MACAddress
		{
			get
			{
				foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
				{
					if (adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback)
						continue;
					byte[] address = adapter.GetPhysicalAddress().GetAddressBytes();
					if (address.Length > 0 && address.Any(b => b != 0))
						return string.Join(":", address.Select(b => b.ToString("X2")));
				}
				return string.Empty;
			}
		}
	}
}
