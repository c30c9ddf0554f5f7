// Stand-in for WMI's System.Management, which Mono does not implement: only the members that
// BrasaNia.NetFunctions calls. It serves Win32_NetworkAdapterConfiguration from the machine's
// real adapters and keeps what EnableStatic, SetGateways and SetDNSServerSearchOrder set for the
// rest of the process. It does not change the machine's real network.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace System.Management
{
    /// <summary>A WMI object: named values, the names not case sensitive.</summary>
    public class ManagementBaseObject
    {
        internal readonly Dictionary<string, object> Properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object this[string propertyName]
        {
            // A property the object does not have gives null here, where the real
            // ManagementBaseObject indexer throws a ManagementException.
            get { object value; return Properties.TryGetValue(propertyName, out value) ? value : null; }
            set { Properties[propertyName] = value; }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        /// <summary>What the methods set, by adapter name, for the rest of the process.</summary>
        private static readonly Dictionary<string, Dictionary<string, object>> changes = new Dictionary<string, Dictionary<string, object>>();
        private readonly string adapter;

        internal ManagementObject(NetworkInterface card)
        {
            adapter = card.Name;
            IPInterfaceProperties ip = card.GetIPProperties();
            var v4 = ip.UnicastAddresses.Where(a => a.Address.AddressFamily == AddressFamily.InterNetwork).ToArray();
            this["Caption"] = card.Description;
            this["ServiceName"] = card.Name;
            this["MACAddress"] = string.Join(":", card.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2")));
            this["IPEnabled"] = v4.Length > 0;
            this["IPAddress"] = v4.Select(a => a.Address.ToString()).ToArray();
            this["IPSubnet"] = v4.Select(a => a.IPv4Mask == null ? "" : a.IPv4Mask.ToString()).ToArray();
            string[] gateways = ip.GatewayAddresses.Where(g => g.Address.AddressFamily == AddressFamily.InterNetwork).Select(g => g.Address.ToString()).ToArray();
            this["DefaultIPGateway"] = gateways.Length > 0 ? gateways : null;
            this["DNSServerSearchOrder"] = ip.DnsAddresses.Where(d => d.AddressFamily == AddressFamily.InterNetwork).Select(d => d.ToString()).ToArray();
            lock (changes)
            {
                if (changes.ContainsKey(adapter))
                    foreach (var change in changes[adapter])
                        this[change.Key] = change.Value;
            }
        }

        public ManagementBaseObject GetMethodParameters(string methodName)
        {
            // The method name is ignored and the object comes back empty; the real one fills it
            // with the named method's in-parameters and throws a ManagementException for a method
            // the class does not have.
            return new ManagementBaseObject();
        }

        /// <summary>
        /// EnableStatic sets IPAddress and IPSubnet, SetGateways DefaultIPGateway and
        /// GatewayCostMetric, SetDNSServerSearchOrder DNSServerSearchOrder. ReturnValue 0 is success.
        /// </summary>
        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, object options)
        {
            Dictionary<string, string> names = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (methodName.Equals("EnableStatic", StringComparison.OrdinalIgnoreCase))
            {
                names["IPAddress"] = "IPAddress";
                names["SubnetMask"] = "IPSubnet";
            }
            else if (methodName.Equals("SetGateways", StringComparison.OrdinalIgnoreCase))
            {
                names["DefaultIPGateway"] = "DefaultIPGateway";
                names["GatewayCostMetric"] = "GatewayCostMetric";
            }
            else if (methodName.Equals("SetDNSServerSearchOrder", StringComparison.OrdinalIgnoreCase))
                names["DNSServerSearchOrder"] = "DNSServerSearchOrder";

            lock (changes)
            {
                if (!changes.ContainsKey(adapter))
                    changes[adapter] = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                foreach (var name in names)
                {
                    changes[adapter][name.Value] = inParameters[name.Key];
                    this[name.Value] = inParameters[name.Key];
                }
            }
            // A method name other than the three still returns ReturnValue 0 with nothing stored,
            // where the real InvokeMethod throws a ManagementException for an unknown method.
            ManagementBaseObject result = new ManagementBaseObject();
            result["ReturnValue"] = 0u;
            return result;
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    public class ManagementClass
    {
        /// <summary>Serves Win32_NetworkAdapterConfiguration, whatever the path names.</summary>
        public ManagementClass(string path)
        {
        }

        /// <summary>One object a card, loopback left out.</summary>
        public ManagementObjectCollection GetInstances()
        {
            return new ManagementObjectCollection(NetworkInterface.GetAllNetworkInterfaces()
                .Where(card => card.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(card => new ManagementObject(card)).ToList());
        }
    }
}
