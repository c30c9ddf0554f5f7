using System;
using BrasaNia;

namespace BrasaNiaExample
{
	/// <summary>
	/// Prints the Ethernet cards that GetNetworkInfo finds, then the IP settings that
	/// ListIPSettings lists.
	/// </summary>
	class Program
	{
		static void Main()
		{
			NetFunctions net = new NetFunctions();
			foreach(NetIFace card in net.GetNetworkInfo())
			{
				Console.WriteLine(card.InterfaceName + " (" + card.InterfaceDescription + "), " + card.InterfaceSpeed + " Mbit/s, MAC " + card.MacAddress);
				foreach(NetIFace.IpInfo address in card.Adresses)
					Console.WriteLine("  address " + address.ipAddress + " mask " + address.Netmask);
				Console.WriteLine("  gateways: " + string.Join(", ", card.Gateways.ToArray()));
				Console.WriteLine("  dns: " + string.Join(", ", card.DnsServers.ToArray()));
			}
			net.ListIPSettings();
		}
	}
}
