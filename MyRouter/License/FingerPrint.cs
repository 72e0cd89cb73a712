/*
 * Builds a machine fingerprint once and caches it for the process. Each of eight system values is
 * hashed separately with MD5 over its UTF-8 bytes. Only the first two bytes of each hash are kept,
 * as four hex digits. The eight groups joined by '-' give a 39-character string (8 × 4 + 7).
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using Microsoft.VisualBasic.Devices;

namespace MyRouter.License
{
    /// <summary>
    /// A fingerprint of this machine: eight parts joined by '-', one for each of its components,
    /// so that a changed component changes one part only.
    /// </summary>
    internal static class FingerPrint
    {
        private static string _fingerPrint;

        public static string Value()
        {
            if (_fingerPrint == null)
            {
                ComputerInfo computerInfo = new ComputerInfo();
                // For the network part, the lowest address in sort order among the non-loopback
                // adapters is taken, so adapter order does not matter. With no such adapter, that
                // part hashes an empty string.
                string[] components =
                {
                    Environment.MachineName,
                    Environment.ProcessorCount.ToString(),
                    Environment.OSVersion.Platform.ToString(),
                    Environment.Is64BitOperatingSystem.ToString(),
                    computerInfo.TotalPhysicalMemory.ToString(),
                    Environment.SystemDirectory,
                    Environment.UserDomainName,
                    NetworkInterface.GetAllNetworkInterfaces()
                        .Where(nic => nic.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                        .Select(nic => nic.GetPhysicalAddress().ToString())
                        .OrderBy(mac => mac).FirstOrDefault() ?? string.Empty
                };
                using (MD5 md5 = MD5.Create())
                {
                    // BitConverter writes two bytes as "AB-CD". Removing the dash leaves the four
                    // uppercase hex digits of the part.
                    _fingerPrint = string.Join("-", components.Select(component =>
                        BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(component)), 0, 2).Replace("-", string.Empty)));
                }
            }
            return _fingerPrint;
        }
    }
}
