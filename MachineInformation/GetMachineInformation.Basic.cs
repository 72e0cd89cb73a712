// A shorter copy of GetMachineInformation.cs (MAC address, IP address, general information, card name), left out of the build.
using System;
using System.Linq;
using System.Management;
using System.Net;
using System.Collections;
using Logger_Handdler;

namespace MachineInformation
{
    /// <summary>
    /// Each method catches its own exceptions, logs them through LogFile.WriteLog with the method's
    /// label, and returns an empty or partly filled result instead of throwing.
    /// </summary>
    public static class GetMachineInformation
    {
        //------------------------------------------------- Get Mac Address -------------------------------------------------       
        public static String sListGetMacAddressAndMachineName()
        {
            // The empty string marks "nothing found yet", and it is what the caller gets if no
            // adapter is IP-enabled or an error comes first.
            string macAddresses = string.Empty;
            try
            {
                using (ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration"))
                using (ManagementObjectCollection moc = mc.GetInstances())
                foreach (ManagementObject mo in moc)
                {
                    // Once a MAC is stored, the later adapters are skipped but still disposed.
                    if (macAddresses == string.Empty)// only return MAC Address from first IP enabled card  
                    {
                        // An exception on any adapter ends the loop, and the catch returns
                        // whatever was stored before it.
                        if ((bool)mo["IPEnabled"] == true) macAddresses = mo["MacAddress"].ToString();
                    }
                    mo.Dispose();  
                }
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.ToString(), "Get Machine Information", ex.Message, ex.StackTrace);
            }
            return macAddresses;        
        }
                
        /// <summary>
        /// Get Ip Address
        /// </summary>
        public static ArrayList ArrListGetIpAddress()
        {
            // The list starts empty so a failure returns an empty list, not null.
            ArrayList list = new ArrayList();
            try 
            {
                IPHostEntry hostEntry = Dns.GetHostByName(Dns.GetHostName());
                ArrayList arrlist = new ArrayList();
                // AddressList[0] throws if the host resolves to no addresses, and the catch then
                // leaves the empty list.
                arrlist.Add(hostEntry.AddressList[0].ToString());
                // The list is swapped in only after the add succeeds, so the caller sees exactly
                // one address or none.
                list = arrlist;
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.ToString(), "ArrListGetIpAddress", ex.Message, ex.StackTrace);
            }
            return list;
        }


        //get  machine information
        public static ArrayList ArrGeneralMachineInformation()
        {
            // The order is fixed and callers read by position: system directory, machine name,
            // working set in bytes, OS version, runtime version, user name, domain, then the
            // processor name.
            ArrayList arrListMachineInfo = new ArrayList();

            try
            {
                arrListMachineInfo.Add(Environment.SystemDirectory);
                arrListMachineInfo.Add(Environment.MachineName);
                arrListMachineInfo.Add(Environment.WorkingSet.ToString());
                arrListMachineInfo.Add(Environment.OSVersion.ToString());
                arrListMachineInfo.Add(Environment.Version.ToString());
                arrListMachineInfo.Add(Environment.UserName);
                arrListMachineInfo.Add(Environment.UserDomainName);
                Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine;
                // The key is the first processor, "0"; if it is missing, the list ends after seven
                // entries.
                rk = rk.OpenSubKey("HARDWARE\\DESCRIPTION\\System\\CentralProcessor\\0");
                if (rk != null)
                {
                    // GetValue returns null when the value is absent, so the eighth entry can be
                    // null.
                    arrListMachineInfo.Add(rk.GetValue("ProcessorNameString"));
                    rk.Close();
                }
            }
            catch (Exception ex)
            {
                // An exception midway leaves only the entries added before it.
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.ToString(), "ArrGeneralMachineInformation", ex.Message, ex.StackTrace);
            }
            return arrListMachineInfo;

        }
        //get card name
        public static string GetNetworkCardName()
        {
            try
            {
                string CardName = string.Empty;
                //only Ethernet 802.3 adapters
                string query = "select * from Win32_NetworkAdapter Where AdapterType='Ethernet 802.3'";
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(query))
                using (ManagementObjectCollection results = searcher.Get())
                foreach (ManagementObject adapter in results)
                {
                    // Each match overwrites the last one, so the last Ethernet 802.3 adapter's
                    // name is returned, or the empty string if none match.
                    CardName = adapter["Name"].ToString();
                    adapter.Dispose();
                }

                return CardName;
            }
            catch (Exception ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.ToString(), "GetNetworkCardName", ex.Message, ex.StackTrace);
                // A failure returns the same empty string as finding no adapter, so callers cannot
                // tell the two apart.
                return string.Empty;
            }
        
        }


       
    }
}
