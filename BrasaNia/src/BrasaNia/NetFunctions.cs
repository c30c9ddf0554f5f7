/*
 * Reads and changes the IPv4 settings of the local machine's network adapters. GetNetworkInfo
 * walks the .NET NetworkInterface list and copies each Ethernet adapter's IPv4 DNS servers,
 * gateways and address/netmask pairs into NetIFace objects, returned in an ArrayList.
 * SetIpSettings and ListIPSettings instead query WMI Win32_NetworkAdapterConfiguration instances.
 * The first applies a static address, gateway and DNS servers to the IP-enabled adapter that holds
 * a given address, and the second prints each IP-enabled adapter's settings to the console. The
 * methods share no state.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Management;
using System.Collections;

namespace BrasaNia
{
    public class NetFunctions
    {
        public ArrayList GetNetworkInfo()
        {
            ArrayList array = new ArrayList();
            foreach (NetworkInterface netInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                // The enum name is compared as a string, so only interfaces whose type is exactly
                // Ethernet pass, and wireless, loopback and other kinds are skipped.
                if (netInterface.NetworkInterfaceType.ToString() != "Ethernet")
                    continue;
                
                IPInterfaceProperties properties = netInterface.GetIPProperties();

                // Cleared when any IPv4 unicast address lacks a mask, which leaves the whole
                // interface out of the result even though its details were already collected.
                bool add = true;
                NetIFace iFace = new NetIFace();
                iFace.InterfaceDescription = netInterface.Description;
                iFace.InterfaceName = netInterface.Name;
                // Speed is in bits per second and integer division truncates, so 1,000,000,000
                // gives 1000 and 100,000,000 gives 100.
                iFace.InterfaceSpeed = netInterface.Speed / (1000 * 1000); // in Mbit/sec
                
                iFace.MacAddress = netInterface.GetPhysicalAddress().ToString();
                GatewayIPAddressInformationCollection gwi = properties.GatewayAddresses;
                IPAddressCollection dnsServCollection = properties.DnsAddresses;
                UnicastIPAddressInformationCollection uip = properties.UnicastAddresses;

                foreach (IPAddress dnsAddress in dnsServCollection)
                {
                    // InterNetwork is the IPv4 family, so IPv6 DNS servers are dropped here; the
                    // gateway and unicast loops below apply the same filter.
                    if (dnsAddress.AddressFamily.ToString() != "InterNetwork")
                        continue;
                    iFace.DnsServers.Add(dnsAddress.ToString());
                }

                foreach (GatewayIPAddressInformation GwAddr in gwi)
                {
                    if (GwAddr.Address.AddressFamily.ToString() != "InterNetwork")
                        continue;
                    iFace.Gateways.Add(GwAddr.Address.ToString());
                }

                foreach (UnicastIPAddressInformation UniAddr in uip)
                {
                    if (UniAddr.Address.AddressFamily.ToString() != "InterNetwork")
                        continue;
                    NetIFace.IpInfo ipInfo = new NetIFace.IpInfo();
                    ipInfo.ipAddress =  UniAddr.Address.ToString();
                    // A null mask clears the add flag, but the address is still added to this
                    // interface's list.
                    if (UniAddr.IPv4Mask != null)
                        ipInfo.Netmask = UniAddr.IPv4Mask.ToString();
                    else
                        add = false;
                    iFace.Adresses.Add(ipInfo);
                }
                if (add)
                    array.Add(iFace);
            }
            return array;
        }
        /// <summary>
        /// Returns true once the three WMI calls on the first adapter that lists OldIPAddress
        /// finish without throwing. It returns false if the WMI query or any call throws, or if no
        /// IP-enabled adapter holds that address.
        /// </summary>
        public bool SetIpSettings(string OldIPAddress, string IPAddress, string SubnetMask, string Gateway, string PrimaryDns, string SecondaryDns)
        {
            ManagementClass mc;
            ManagementObjectCollection moc;
            try
            {
                mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                moc = mc.GetInstances();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Could not set ip: " + ex.Message);
                return false;
            }
            foreach (ManagementObject mo in moc)
            {
                if ((bool)mo["IPEnabled"] == false)
                    continue;

                string[] addresses = (string[])mo["IPAddress"];
                // Matching is exact string equality, and the first matching adapter is the only
                // one changed, because both paths inside return at once.
                foreach (string addr in addresses)
                {
                    if (addr == OldIPAddress)
                    {
                        try
                        {
                            ManagementBaseObject newip = mo.GetMethodParameters("EnableStatic");
                            ManagementBaseObject setGateway = mo.GetMethodParameters("SetGateways");
                            ManagementBaseObject setDNS = mo.GetMethodParameters("SetDNSServerSearchOrder");
                            Console.WriteLine(setDNS.ToString());
                            // Set Gateway
                            setGateway["DefaultIPGateway"] = new string[] { Gateway };
                            // The single metric of 1 pairs with the single gateway entry above.
                            setGateway["GatewayCostMetric"] = new int[] { 1 };
                            // Set IPAddress and Subnet
                            newip["IPAddress"] = new string[] { IPAddress };
                            newip["SubnetMask"] = new string[] { SubnetMask };
                            // Both entries are always passed, with the primary server ahead of the
                            // secondary.
                            setDNS["DNSServerSearchOrder"] = new string[] { PrimaryDns, SecondaryDns };

                            // The address and mask are set first, then the gateway, then DNS. An
                            // exception in a later call leaves the earlier changes in place.
                            mo.InvokeMethod("EnableStatic", newip, null);
                            mo.InvokeMethod("SetGateways", setGateway, null);
                            mo.InvokeMethod("SetDNSServerSearchOrder", setDNS, null);
                            return true;
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Could not set ip: " + ex.Message);
                            return false;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Has no exception handling, so a failing WMI query or cast propagates to the caller.
        /// </summary>
        public void ListIPSettings()
        {
            ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                if ((bool)mo["ipEnabled"] == false)
                    continue;

                Console.WriteLine(mo["Caption"] + "," + mo["ServiceName"] + "," + mo["MACAddress"]);

                string[] addresses = (string[])mo["IPAddress"];
                // The IPSubnet entries correspond by index to the IPAddress entries, but they are
                // printed as separate lists.
                string[] subnets = (string[])mo["IPSubnet"];
                string[] gateways = (string[])mo["DefaultIPGateway"];
                Console.WriteLine(Convert.ToString(mo["DefaultIPGateway"]));
                Console.WriteLine("IPGateway");
                // Only the gateways are null-checked, since an adapter may have no default
                // gateway.
                if (gateways != null)
                    foreach (string gateway in gateways)
                        Console.WriteLine(gateway);
                Console.WriteLine("Ipaddress");
                foreach (string addr in addresses)
                    Console.WriteLine(addr);
                Console.WriteLine("SubNet");
                foreach (string mask in subnets)
                    Console.WriteLine(mask);
            }
        }
    }
}
