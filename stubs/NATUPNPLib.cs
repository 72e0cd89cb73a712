// Stand-in for the UPnP NAT COM library (NATUPNPLib) and the router behind it, which this machine
// lacks: the static port mappings are kept in memory for this process.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace NATUPNPLib
{
    public interface IStaticPortMapping
    {
        string ExternalIPAddress { get; }
        int ExternalPort { get; }
        int InternalPort { get; }
        string Protocol { get; }
        string InternalClient { get; }
        bool Enabled { get; }
        string Description { get; }
    }

    public interface IStaticPortMappingCollection : IEnumerable
    {
        int Count { get; }
        IStaticPortMapping Add(int lExternalPort, string bstrProtocol, int lInternalPort, string bstrInternalClient, bool bEnabled, string bstrDescription);
        void Remove(int lExternalPort, string bstrProtocol);
    }

    public class UPnPNAT
    {
        /// <summary>
        /// The list is static, so every UPnPNAT in the process shares one list and no mapping
        /// outlives the process. The real library keeps its mappings on the router.
        /// </summary>
        private static readonly MappingCollection Mappings = new MappingCollection();

        public IStaticPortMappingCollection StaticPortMappingCollection
        {
            // This property never returns null here, while the real one returns null when no UPnP
            // router answers.
            get { return Mappings; }
        }

        private class StaticPortMapping : IStaticPortMapping
        {
            public string ExternalIPAddress { get; set; }
            public int ExternalPort { get; set; }
            public int InternalPort { get; set; }
            public string Protocol { get; set; }
            public string InternalClient { get; set; }
            public bool Enabled { get; set; }
            public string Description { get; set; }
        }

        private class MappingCollection : IStaticPortMappingCollection
        {
            private readonly List<StaticPortMapping> _mappings = new List<StaticPortMapping>();

            public int Count
            {
                get { return _mappings.Count; }
            }

            public IStaticPortMapping Add(int lExternalPort, string bstrProtocol, int lInternalPort, string bstrInternalClient, bool bEnabled, string bstrDescription)
            {
                _mappings.RemoveAll(m => m.ExternalPort == lExternalPort && m.Protocol == bstrProtocol);
                var mapping = new StaticPortMapping
                {
                    ExternalIPAddress = "0.0.0.0",
                    ExternalPort = lExternalPort,
                    Protocol = bstrProtocol,
                    InternalPort = lInternalPort,
                    InternalClient = bstrInternalClient,
                    Enabled = bEnabled,
                    Description = bstrDescription
                };
                _mappings.Add(mapping);
                return mapping;
            }

            public void Remove(int lExternalPort, string bstrProtocol)
            {
                StaticPortMapping mapping = _mappings.FirstOrDefault(m => m.ExternalPort == lExternalPort && m.Protocol == bstrProtocol);
                if (mapping == null)
                    throw new System.IO.FileNotFoundException("The system cannot find the file specified.");
                _mappings.Remove(mapping);
            }

            public IEnumerator GetEnumerator()
            {
                return _mappings.ToList().GetEnumerator();
            }
        }
    }
}
