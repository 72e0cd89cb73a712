// Stand-in for WMI (System.Management), which Mono does not implement: it answers the two WMI
// classes that the program asks for, Win32_NetworkAdapterConfiguration and Win32_NetworkAdapter,
// from this machine's real network interfaces.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObject : IDisposable
    {
        private readonly Dictionary<string, object> _properties;

        internal ManagementObject(Dictionary<string, object> properties)
        {
            _properties = properties;
        }

        public object this[string propertyName]
        {
            // A property that does not exist throws KeyNotFoundException here, where WMI throws
            // ManagementException.
            get { return _properties[propertyName]; }
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> _objects;

        internal ManagementObjectCollection(IEnumerable<ManagementObject> objects)
        {
            _objects = objects.ToList();
        }

        public IEnumerator GetEnumerator()
        {
            return _objects.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementClass : IDisposable
    {
        private readonly string _path;

        public ManagementClass(string path)
        {
            _path = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            return new ManagementObjectCollection(Instances(_path));
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// The network cards of this machine as the WMI class shows them; like Windows, it lists
        /// no loopback.
        /// </summary>
        internal static IEnumerable<ManagementObject> Instances(string className)
        {
            bool configuration = className.Equals("Win32_NetworkAdapterConfiguration", StringComparison.OrdinalIgnoreCase);
            if (!configuration && !className.Equals("Win32_NetworkAdapter", StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Invalid class " + className);
            foreach (NetworkInterface card in NetworkInterface.GetAllNetworkInterfaces().Where(c => c.NetworkInterfaceType != NetworkInterfaceType.Loopback))
            {
                byte[] mac = card.GetPhysicalAddress().GetAddressBytes();
                var properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
                {
                    { "MacAddress", mac.Length == 0 ? null : string.Join(":", mac.Select(b => b.ToString("X2"))) }
                };
                if (configuration)
                    properties["IPEnabled"] = card.OperationalStatus == OperationalStatus.Up && card.Supports(NetworkInterfaceComponent.IPv4);
                else
                {
                    properties["Name"] = card.Description;
                    properties["AdapterType"] = card.NetworkInterfaceType == NetworkInterfaceType.Ethernet ? "Ethernet 802.3" : card.NetworkInterfaceType.ToString();
                }
                yield return new ManagementObject(properties);
            }
        }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string _query;

        public ManagementObjectSearcher(string queryString)
        {
            _query = queryString;
        }

        /// <summary>
        /// Answers "select * from class", with at most one condition "where property='value'".
        /// </summary>
        public ManagementObjectCollection Get()
        {
            Match query = Regex.Match(_query, @"^\s*select \* from (\w+)(?: where (\w+)\s*=\s*'([^']*)')?\s*$", RegexOptions.IgnoreCase);
            if (!query.Success)
                throw new ArgumentException("Invalid query " + _query);
            // The where clause is tested with object.Equals, so the match is case-sensitive, and a
            // bool property such as IPEnabled never equals the quoted text. WQL compares strings
            // case-insensitively and accepts IPEnabled='TRUE'.
            return new ManagementObjectCollection(ManagementClass.Instances(query.Groups[1].Value)
                .Where(o => !query.Groups[2].Success || Equals(o[query.Groups[2].Value], query.Groups[3].Value)));
        }

        public void Dispose()
        {
        }
    }
}
