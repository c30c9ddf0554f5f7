/*
 * Plain data for one card. DnsServers and Gateways hold strings, and Adresses holds IpInfo pairs
 * of address and netmask.
 */
using System;
using System.Collections;

namespace BrasaNia
{
	/// <summary>
	/// One Ethernet card as NetFunctions.GetNetworkInfo reports it.
	/// </summary>
	public class NetIFace
	{
		public string InterfaceDescription;
		public string InterfaceName;
		public long InterfaceSpeed;
		public string MacAddress;
		public ArrayList DnsServers = new ArrayList();
		public ArrayList Gateways = new ArrayList();
		public ArrayList Adresses = new ArrayList();

		public class IpInfo
		{
			public string ipAddress;
			public string Netmask;
		}
	}
}
