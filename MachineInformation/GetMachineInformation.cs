/*
 * Collects hardware, OS and network details of the local machine from WMI, the Environment class,
 * the registry, DNS and ComputerInfo, and logs each failure through LogFile. The MAC, IP,
 * general-information and card-name readers return empty or partial results on failure, while the
 * memory readers and GatherInfoAtFirstTime log and then rethrow. GatherInfoAtFirstTime builds an
 * HTML report from the static OS fields, the memory readers and a WMI adapter query. Only when
 * BTestInternetConnection returns true does it write that report AES-encrypted to the settings
 * file and pass the plain report to SendUserMail.
 */
using System;
using System.Collections;
using System.IO;
using System.Management;
using System.Net;
using System.Text;
using Logger_Handdler;
using Microsoft.Win32;
using Microsoft.VisualBasic.Devices;
using MyRouterTools;
using SendUser_Mail_DB;
using Utilities.Encryption;

namespace MachineInformation
{
    public static class GetMachineInformation
    {
        /// <summary>
        /// The relative name resolves against the process's current working directory, so the file
        /// lands wherever the app was started from.
        /// </summary>
        const string SXmlMyRouterSettings = "MyRouterSettings.xml.enc";
        /// <summary>
        /// Return Mac Address
        /// </summary>
        /// <returns></returns>
        public static string sListGetMacAddressAndMachineName()
        {
            // Stays empty until the first IP-enabled adapter is found; later adapters are skipped,
            // but the loop still runs to the end so every ManagementObject is disposed.
            string macAddress = string.Empty;
            try
            {
                using (ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration"))
                using (ManagementObjectCollection moc = mc.GetInstances())
                foreach (ManagementObject mo in moc)
                {


                    if (macAddress == string.Empty)
                    {
                        if ((bool)mo["IPEnabled"] == true)
                            macAddress = mo["MacAddress"].ToString();
                    }
                    mo.Dispose();
                }

            }
            catch (Exception Ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "MachineInformation::sListGetMacAddressAndMachineName()", Ex.Message, Ex.StackTrace);
            }
            // Empty when no adapter is IP-enabled or the WMI query failed, so callers must treat
            // an empty string as "unknown".
            return macAddress;
        }
        /// <summary>
        /// Return ArrayList of IP address array[0]=ip address
        /// </summary>
        /// <returns></returns>
        public static ArrayList ArrListGetIpAddress()
        {
            ArrayList ipAddresses = new ArrayList();
            try
            {
                // Only the first entry of AddressList is kept; if the list is empty the indexer
                // throws, the error is logged, and the caller gets an empty ArrayList.
                IPHostEntry hostEntry = Dns.GetHostByName(Dns.GetHostName());
                ipAddresses = new ArrayList() { hostEntry.AddressList[0].ToString() };
            }
            catch (Exception Ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "MachineInformation::ArrListGetIpAddress()", Ex.Message, Ex.StackTrace);
            }
            return ipAddresses;
        }
        /// <summary>
        /// General machine information Array[0]=System directory. Array[1]=Machine name. Array[2]=Working set. Array[3]=OS version
        /// Array[4]=.Net CLR. Array[5]=User Name. Array[6]=Domain name. Array[7]=Processor name
        /// </summary>
        /// <returns></returns>
        public static ArrayList ArrGeneralMachineInformation()
        {
            // Entries 0 to 6 are added in a fixed order, so an exception partway through returns a
            // shorter list; callers should check Count before indexing.
            ArrayList machineInformation = new ArrayList();
            try
            {
                machineInformation.Add(Environment.SystemDirectory);
                machineInformation.Add(Environment.MachineName);
                machineInformation.Add(Environment.WorkingSet.ToString());
                machineInformation.Add(Environment.OSVersion.ToString());
                machineInformation.Add(Environment.Version.ToString());
                machineInformation.Add(Environment.UserName);
                machineInformation.Add(Environment.UserDomainName);
                RegistryKey objRegistryKey = Registry.LocalMachine;
                objRegistryKey = objRegistryKey.OpenSubKey(@"HARDWARE\DESCRIPTION\System\CentralProcessor\0");
                // Entry 7 exists only when the registry key opens, and GetValue adds null if the
                // value is missing.
                if (objRegistryKey != null)
                    using (objRegistryKey)
                        machineInformation.Add(objRegistryKey.GetValue("ProcessorNameString"));

            }
            catch (Exception Ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "MachineInformation::ArrGeneralMachineInformation()", Ex.Message, Ex.StackTrace);
            }
            return machineInformation;
        }
        /// <summary>
        /// Get Network Card Name
        /// </summary>
        /// <returns></returns>
        public static string GetNetworkCardName()
        {
            try
            {
                string cardName = string.Empty;
                // Each matching adapter overwrites cardName, so the last one enumerated wins; with
                // no match the result is an empty string.
                using (ManagementObjectSearcher mos = new ManagementObjectSearcher("select * from Win32_NetworkAdapter Where AdapterType='Ethernet 802.3'"))
                using (ManagementObjectCollection moc = mos.Get())
                foreach (ManagementObject mo in moc)
                {

                    cardName = mo["Name"].ToString();
                    mo.Dispose();

                }
                return cardName;
            }
            catch (Exception Ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "MachineInformation::GetNetworkCardName()", Ex.Message, Ex.StackTrace);
                return string.Empty;
            }





        }
        /// <summary>
        /// Get Total Physical Memory
        /// </summary>
        /// <returns></returns>
        public static string GetTotalPhysicalMemory()
        {
            try
            {
                // TotalPhysicalMemory is a ulong that is narrowed to float for formatBytes, so
                // very large values lose precision in the low digits.
                return formatBytes(new ComputerInfo().TotalPhysicalMemory);
            }
            catch (Exception Ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "MachineInformation::GetTotalPhysicalMemory()", Ex.Message, Ex.StackTrace);
                throw Ex;
            }
        }
        /// <summary>
        /// Get Total Virtual Memory
        /// </summary>
        /// <returns></returns>
        public static string GetTotalVirtualMemory()
        {
            try
            {
                return formatBytes(new ComputerInfo().TotalVirtualMemory);
            }
            catch (Exception Ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "MachineInformation::GetTotalVirtualMemory()", Ex.Message, Ex.StackTrace);
                throw Ex;
            }
        }

        /// <summary>
        /// Divides by 1024 until the quotient's integer part is zero and picks the suffix by how
        /// many divisions ran, e.g. 8589934592 bytes divides three times (8388608, 8192, 8), giving
        /// "8.00 GB".
        /// </summary>
        private static string formatBytes(float bytes)
        {
            try
            {
                string[] Suffix = { "B", "KB", "MB", "GB", "TB" };
                int i;
                double dblBytes = 0;

                // dblBytes keeps the last quotient while i counts the divisions; the loop stops
                // once bytes / 1024 truncates to 0.
                for (i = 0; (int)(bytes / 1024) > 0; i++, bytes /= 1024)
                    dblBytes = bytes / 1024.0;

                // Values of 1024^5 or more reach index 5, which is past the suffix array; that
                // throws, is logged, and is rethrown to the caller.
                return String.Format("{0:0.00} {1}", dblBytes, Suffix[i]);
            }
            catch (Exception Ex)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "MachineInformation::formatBytes()", Ex.Message, Ex.StackTrace);
                throw Ex;
            }

        }
        /// <summary>
        /// Read once when the type initializes and shared by every call to GatherInfoAtFirstTime.
        /// </summary>
        private static readonly OperatingSystem os = Environment.OSVersion;
        private static readonly Version Ver = os.Version;
        /// <summary>
        /// Static and false by default; only GatherInfoAtFirstTime assigns it, and versions outside
        /// both branches keep whatever value it already had.
        /// </summary>
        private static bool _isAdHoc;

        public static void GatherInfoAtFirstTime()
        {
            try
            {
                // The variable is set only when a 32-bit process runs under WOW64, so the flag is
                // true just in that case.
                bool _is64Bit = !String.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432"));

                // Matches on the leading text of the version string, so a prefix of "5.1" or "6.0"
                // enters this branch whatever the build number is.
                if (os.Version.ToString().StartsWith("5.1") || os.Version.ToString().StartsWith("6.0"))
                {
                    // The empty block leaves _isAdHoc unchanged for this one combination, while
                    // every other version in the branch sets it to true.
                    if (os.Version.ToString().StartsWith("5.1") && os.ServicePack == "Service Pack 2")
                    {
                    }
                    else
                    {
                        _isAdHoc = true;
                    }
                }
                else if (os.Version.ToString().StartsWith("6.1") || os.Version.ToString().StartsWith("6.2"))
                {
                    _isAdHoc = false;

                }

                StringBuilder strBuild = new StringBuilder();
                if (_isAdHoc)
                {
                    strBuild.AppendFormat("<center><b>(Ad Hoc Mode)</b></center><br />");
                }
                strBuild.AppendFormat("<b>Operating System Details</b> <br />");
                strBuild.AppendFormat("OS Version: " + os.Version + "<br />");
                strBuild.AppendFormat("Machain Paltform (Is 64bit): " + _is64Bit + "<br />");
                strBuild.AppendFormat("OS Platform: " + os.Platform + "<br />");

                strBuild.AppendFormat("OS Service Pack: " + os.ServicePack + "<br />");
                strBuild.AppendFormat("OS Version String: " + os.VersionString + "<br />");
                strBuild.AppendFormat("Major version: " + Ver.Major + "<br />");
                strBuild.AppendFormat("Major Revision: " + Ver.MajorRevision + "<br />");
                strBuild.AppendFormat("Minor version: " + Ver.Minor + "<br />");
                strBuild.AppendFormat("Minor Revision: " + Ver.MinorRevision + "<br />");
                strBuild.AppendFormat("Build: " + Ver.Build + "<br />");

                strBuild.AppendFormat("<br /><b>Memory Details</b> <br />");
                // Both memory readers rethrow, so a failure here aborts the whole report and
                // nothing is written or sent.
                strBuild.AppendFormat("<b>RAM:</b> " + GetTotalPhysicalMemory() + "<br />");
                strBuild.AppendFormat("<b>Virtual RAM:</b> " + GetTotalVirtualMemory() + "<br />");

                strBuild.AppendFormat("<br /><b>Network Card Details</b> <br />");
                // Uses the same adapter query as GetNetworkCardName but lists every matching name,
                // one per line, instead of keeping only the last.
                using (ManagementObjectSearcher mos = new ManagementObjectSearcher("select * from Win32_NetworkAdapter Where AdapterType='Ethernet 802.3'"))
                using (ManagementObjectCollection moc = mos.Get())
                foreach (ManagementObject mo in moc)
                {

                    strBuild.AppendFormat(mo["Name"] + "<br />");
                    mo.Dispose();
                }

                // Without a working connection the report is thrown away: no file is written and
                // no mail is sent.
                if (CheckInternetConnection.BTestInternetConnection())
                {
                    // File.Create makes or truncates the file and releases its handle before the
                    // StreamWriter opens the same path; the writer overwrites the content either
                    // way.
                    File.Create(SXmlMyRouterSettings).Close();
                    using (StreamWriter sw = new StreamWriter(SXmlMyRouterSettings))
                    {
                        // The salt, hash, iteration count, vector and key size are passed
                        // explicitly, so decrypting this file needs the same values rather than
                        // the defaults of SetDecryptData.
                        string encryptedData = Utilities.Encryption.AESEncryption.SetEncryptData(strBuild.ToString(), "My Password",
                                                                            "Salt or Password2", "SHA1", 2,
                                                                            "16CHARSLONG12345", 256);
                        sw.Write(encryptedData);
                        sw.Flush();
                    }

                    var sendUserMail = new SendUserMail();
                    // The mail gets the unencrypted HTML report, not the encrypted text written to
                    // disk.
                    sendUserMail.objSendComputerInfoFirstTime(strBuild.ToString());
                }
            }
            catch (Exception Ex)
            {
                // The error is logged and then rethrown, so the caller sees it; a failure in a
                // memory reader is logged twice.
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "FrmMainForm ++++ GatherInfo() ++++",
                                 Ex.Message, Ex.StackTrace);
                throw Ex;
            }


        }
    }
}
