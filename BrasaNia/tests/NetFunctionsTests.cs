/*
 * Checks NetFunctions against the machine's single network card. It covers what GetNetworkInfo
 * reports and that SetIpSettings finds the card by its current address before changing it. Console
 * output is captured to read what ListIPSettings prints, and the card's original settings are
 * written back afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Management;
using BrasaNia;
using Xunit;

namespace DraleVik.Tests
{
	public class NetFunctionsTests
	{
		[Fact]
		public void NetworkInfoOfTheEthernetCard()
		{
			NetIFace card = new NetFunctions().GetNetworkInfo().Cast<NetIFace>().Single();
			Assert.Equal("eth0", card.InterfaceName);
			Assert.Matches("^[0-9A-F]{12}$", card.MacAddress);
			Assert.Equal(new[] { "10.77.0.1" }, card.Gateways.Cast<string>());
			Assert.Equal(new[] { "10.77.0.1" }, card.DnsServers.Cast<string>());
			NetIFace.IpInfo address = card.Adresses.Cast<NetIFace.IpInfo>().Single();
			Assert.Equal("10.77.0.2", address.ipAddress);
			Assert.Equal("255.255.255.0", address.Netmask);
		}

		[Fact]
		public void SetIpSettingsChangesTheCardThatHoldsTheOldAddress()
		{
			ManagementObject card = new ManagementClass("Win32_NetworkAdapterConfiguration").GetInstances().Cast<ManagementObject>().Single(c => (bool)c["IPEnabled"]);
			string old = ((string[])card["IPAddress"])[0];
			NetFunctions net = new NetFunctions();
			// SetIpSettings returns false when no card holds the given old address.
			Assert.False(net.SetIpSettings("192.0.2.99", "10.77.0.40", "255.255.0.0", "10.77.0.1", "10.77.0.1", "10.77.0.3"));
			TextWriter console = Console.Out;
			StringWriter printed = new StringWriter();
			Console.SetOut(printed);
			try
			{
				Assert.True(net.SetIpSettings(old, "10.77.0.30", "255.255.0.0", "10.77.0.254", "10.77.0.1", "10.77.0.3"));
				// Output left by the SetIpSettings call is cleared, so only the listing gets
				// parsed.
				printed.GetStringBuilder().Clear();
				net.ListIPSettings();
			}
			finally
			{
				Console.SetOut(console);
				// What the WMI stand-in keeps lasts for the process: the card gets its address back
				// for the program's own push of IP settings.
				net.SetIpSettings("10.77.0.30", old, ((string[])card["IPSubnet"])[0], ((string[])card["DefaultIPGateway"])[0], "10.77.0.1", "10.77.0.1");
			}
			// The listing layout the assertions expect is as follows. The first line ends with a
			// comma and the card's MAC, the second is skipped, and the next six alternate between
			// names and values.
			string[] lines = printed.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None);
			Assert.Equal(new[] { "IPGateway", "10.77.0.254", "Ipaddress", "10.77.0.30", "SubNet", "255.255.0.0" }, lines.Skip(2).Take(6));
			Assert.EndsWith("," + card["MACAddress"], lines[0]);
		}
	}
}
