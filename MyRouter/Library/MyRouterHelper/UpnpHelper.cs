/*
 * Manages static port mappings on the NAT device through one UPnPNAT COM object, which the
 * constructor creates and every method shares. Mappings can be added, removed one at a time,
 * removed all at once, or shown one per message box. Every operation swallows its exceptions, and
 * only DeleteMapNat reports failure, by returning false. When AddMapping gets no internal address
 * it calls GetLocalIP. GetLocalIP finds the local address by opening a TCP connection to a remote
 * host on port 80 and reading the socket's local endpoint.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;

using NATUPNPLib;

namespace MyRouter.Library.MyRouterHelper
{
    public class UpnpHelper
    {
        /// <summary>
        /// Shared by all mapping methods; assigned once in the constructor and never replaced.
        /// </summary>
        private readonly UPnPNAT NatMgr;
        public UpnpHelper()
        {
            NatMgr = new UPnPNAT();
        }

        /// <summary>
        /// Tries the first host and moves to the second only if the first attempt threw. It returns
        /// null when both fail, and otherwise returns the local endpoint text with its port
        /// removed.
        /// </summary>
        public string GetLocalIP()
        {
            bool done = false;
            EndPoint endPoint=null;

            TcpClient socket = new TcpClient();
            try
            {
                socket.Connect("www.netsnap.com", 80);
                endPoint = socket.Client.LocalEndPoint;
                socket.Close();
                done = true;
            }
            catch (Exception)
            {
                done = false;
            }
            if (!done)
            {
                try
                {
                    socket.Connect("www.lii.com", 80);
                    endPoint = socket.Client.LocalEndPoint;
                    socket.Close();
                    done = true;
                }
                catch (Exception)
                {
                    done = false;
                }
            }

            if (!done)
            {
                socket.Close();
                return null;
            }
            if (endPoint != null)
            {
                string ip = endPoint.ToString();
                int pos = ip.IndexOf(":");
                return ip.Remove(pos, ip.Length - pos);
            }
            return null;
        }

        /// <summary>
        /// A mapping is identified by its external port and protocol. Any exception during lookup
        /// or removal yields false.
        /// </summary>
        public bool DeleteMapNat(int port, string protocol)
        {
            try
            {
                IStaticPortMappingCollection staticPort = NatMgr.StaticPortMappingCollection;
                staticPort.Remove(port, protocol);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public void ListMappings()
        {

            try
            {
                if (NatMgr == null)
                {
                    Console.WriteLine("Initialization failed creating Windows UPnPNAT interface.");
                    return;
                }

                IStaticPortMappingCollection collection = NatMgr.StaticPortMappingCollection;
                if (collection == null)
                    return;
                // Shows one modal message box per mapping, so the loop waits for the user to close
                // each box before the next appears.
                foreach (IStaticPortMapping mapping in collection)
                {
                     System.Windows.Forms.MessageBox.Show("Description:" + Environment.NewLine + mapping.Description + Environment.NewLine
                        + mapping.ExternalIPAddress + ":" + mapping.ExternalPort + "--->" + mapping.InternalClient + " "
                        + mapping.InternalPort + " " + mapping.Protocol);
                }
            }
            catch { }
        }

        internal void ClearMappings()
        {
            try
            {

                if (NatMgr == null)
                    return;
                IStaticPortMappingCollection collection = NatMgr.StaticPortMappingCollection;
                if (collection == null)
                    return;
                // The mappings are copied to a list first, so that removing them does not change
                // the collection while it is being enumerated.
                List<IStaticPortMapping> mappingList = new List<IStaticPortMapping>();
                foreach (IStaticPortMapping mapping in collection)
                {
                    mappingList.Add(mapping);
                }


                foreach (IStaticPortMapping mapping in mappingList)
                {
                    // Each mapping is removed by the same key that DeleteMapNat uses. An exception
                    // stops the loop silently, leaving later mappings in place.
                    collection.Remove(mapping.ExternalPort, mapping.Protocol);
                }
            }
            catch { }
        }

        internal void AddMapping(ushort Port, string Protocol, string Description, string IPAddress)
        {
            try
            {
                string ActualIPAddress;
                // A null address means the mapping targets this machine, as found by GetLocalIP.
                if (IPAddress == null)
                    ActualIPAddress = GetLocalIP();
                else
                    ActualIPAddress = IPAddress;
                IStaticPortMappingCollection collection = NatMgr.StaticPortMappingCollection;
                // Port is used as both the external and internal port, and the mapping is created
                // enabled.
                collection.Add(Port, Protocol, Port, ActualIPAddress, true, Description);
            }
            catch
            {
            }
        }
    }
}
