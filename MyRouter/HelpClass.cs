using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Diagnostics;
using System.Windows;
using System.Management;
using System.Text.RegularExpressions;
using System.Net.Mail;
using System.IO.Compression;

namespace MyRouter
{
    public static class HelpClass
    {

        public static Form Form { get; set; }
        /// <summary>
        /// Returns an List with the first Matches of all params in correct order
        /// </summary> 
        /// <param name = "input" > input to search in </param>
        /// <param name = "param" > parameters to search for </param>
        public static List<Match> IndexOfAny(this String input, String[] param)
        {
            try
            {
                List<Match> matches = new List<Match>();
                foreach (String par in param)
                {
                    // Escaping makes the param literal, so "." matches only a dot.
                    String pattern = "(" + Regex.Escape(par) + ")";
                    var mc = Regex.Matches(input, pattern);
                    // Each found text is blanked out before the next param is searched, so later
                    // params cannot match the same characters. For "abcab" with ["ab","b"], "ab"
                    // matches at 0 and 3, the input becomes "\0\0c\0\0", and "b" finds nothing.
                    // Blanking keeps the length, so every Index refers to the original input.
                    foreach (Match result in mc) //input excludes characters when finding one -> no conflicts
                    {
                        input = input.Replace(result.Value, new string('\0', result.Length));
                        matches.Add(result);
                    }
                }
                matches.Sort(CompareMatches);
                return matches;
            }
            catch (Exception ex)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(), "HelpClass:::IndexOfAny", ex.Message, ex.StackTrace);
                // Any exception, such as a null input or param, gives null rather than a list.
                return null;
            }
        }
        /// <summary>
        /// Gets a copy of bytes in range of elements
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offset"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        internal static byte[] ToArray(this byte[] bytes, int offset, int count)
        {
            try
            {
                // Copies count bytes starting at offset. If offset + count passes the end (for
                // example 10 bytes, offset 8, count 4), the copy throws and null is returned.
                byte[] newData = new byte[count];
                for (int i = 0; i < count; i++)
                {
                    newData[i] = bytes[offset + i];
                }
                return newData;
            }
            catch (Exception ex)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(), "HelpClass:::ToArray", ex.Message, ex.StackTrace);
                return null;
            }
        }
        /// <summary>
        /// Returns the input bytes without the given number of leading bytes
        /// </summary>
        /// <param name="bytes">input bytes</param>
        /// <param name="offset">number of leading elements to be left out</param>
        /// <returns>returns the input bytes without the first n elements</returns>
        internal static byte[] Without(this byte[] bytes, int offset)
        {
            try
            {
                // With 10 bytes and offset 3 the result has 7 bytes. An offset equal to the length
                // gives an empty array. An offset beyond it makes a negative size, which throws,
                // so null is returned.
                byte[] resultArray = new byte[bytes.Length - offset];
                for (int i = offset; i < bytes.Length; i++)
                {
                    resultArray[i - offset] = bytes[i];
                }
                return resultArray;
            }
            catch (Exception ex)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(), "HelpClass:::Without", ex.Message, ex.StackTrace);
                return null;
            }
        }
        /// <summary>
        /// Returns the input bytes without the given number of leading bytes
        /// </summary>
        /// <param name="bytes">input bytes</param>
        /// <param name="offset">number of leading elements to be left out</param>
        /// <returns>returns the input bytes without the first n elements</returns>
        internal static byte[] Without(this byte[] bytes, long offset)
        {
            try
            {
                // Same rules as the int overload, with long indexes.
                byte[] resultArray = new byte[bytes.Length - offset];
                for (long i = offset; i < bytes.Length; i++)
                {
                    resultArray[i - offset] = bytes[i];
                }
                return resultArray;
            }
            catch (Exception ex)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(), "HelpClass:::Without_2", ex.Message, ex.StackTrace);
                return null;
            }
        }
        /// <summary>
        /// Returns the input bytes without the given number of leading and ending elements
        /// </summary>
        /// <param name="bytes">input bytes</param>
        /// <param name="offset">number of leading elements to be left out</param>
        /// <param name="count">number of ending elements to be left out</param>
        /// <returns>returns the bytes between the leading and the ending elements</returns>
        internal static byte[] Without(this byte[] bytes, long offset, long count)
        {
            try
            {
                byte[] resultArray = new byte[bytes.Length - offset - count];
                for (long i = offset; i < bytes.Length - count; i++)
                {
                    resultArray[i - offset] = bytes[i];
                }
                return resultArray;
            }
            catch (Exception ex)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(), "HelpClass:::Without_3", ex.Message, ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Compares the input of two MatchCollections elements to check which match came first
        /// </summary>
        /// <returns>-1 if match index x is smaller than index y, 1 otherwise</returns>
        private static int CompareMatches(Match x, Match y)
        {
            try
            {
                // Orders matches by ascending Index.
                if (x.Index < y.Index)
                    return -1;
                return 1;
            }
            catch (Exception ex)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(), "HelpClass:::CompareMatches", ex.Message, ex.StackTrace);
                return 0;
            }
        }

        public static long GetDirectorySize(string path)
        {
            try
            {
                // Sums every file in all subfolders. One unreadable folder or file makes the whole
                // call return 0.
                string[] files = Directory.GetFiles(path, "*.*", SearchOption.AllDirectories);
                long size = 0;
                foreach (string name in files)
                {
                    FileInfo info = new FileInfo(name);
                    size += info.Length;
                }
                return size;
            }
            catch (Exception ex)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(), "HelpClass:::GetDirectorySize", ex.Message, ex.StackTrace);
                return 0;
            }
        }

        public static string formatBytes(long bytes)
        {
            try
            {
                string[] Suffix = { "GB", "MB", "KB", "Bytes" };
                // Limit starts at 1024^3 = 1,073,741,824 and drops by 1024 per suffix, reaching 1
                // for "Bytes".
                long Limit = (long)Math.Pow(1024, Suffix.Length - 1);
                foreach (string suffix in Suffix)
                {
                    if (bytes >= Limit)
                    {
                        // "##.##" drops trailing zeros: 1536 gives "1.5 KB" and 1024 gives "1 KB".
                        return string.Format("{0:##.##} {1}", decimal.Divide(bytes, Limit), suffix);
                    }
                    Limit /= 1024;
                }
                // Reached only when bytes is below 1, so 0 and negative input both give "0 Bytes".
                return "0 Bytes";
            }
            catch (Exception ex)
            {
                Logger_Handdler.LogFile.WriteLog(Logger_Handdler.ErrorCode.WriteLoggerFile.Error.ToString(), "HelpClass:::formatBytes", ex.Message, ex.StackTrace);
                return string.Empty;
            }
        }

        public static bool IsLocalIpAddress(string host)
        {
            // A name that cannot be resolved, or any other error, gives false.
            try
            {
                // get host IP addresses
                IPAddress[] hostIPs = Dns.GetHostAddresses(host);
                // get local IP addresses
                IPAddress[] localIPs = Dns.GetHostAddresses(Dns.GetHostName());

                // test if any host IP equals to any local IP or to localhost
                foreach (IPAddress hostIP in hostIPs)
                {
                    // is localhost
                    if (IPAddress.IsLoopback(hostIP)) return true;
                    // is local address
                    foreach (IPAddress localIP in localIPs)
                    {
                        // A host counts as local if it resolves to loopback or to any address of
                        // this machine's own name.
                        if (hostIP.Equals(localIP)) return true;
                    }
                }
            }
            catch { }
            return false;
        }

        public static string GetLocalIPAddress()
        {
            try
            {
                // Returns the first IPv4 unicast address of the first interface that has one, in
                // the order the system lists them. Interface status is not checked. The result is
                // null if none is found or on error.
                var nics = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
                foreach (var nic in nics)
                {
                    foreach (var ip in nic.GetIPProperties().UnicastAddresses)
                    {
                        if (ip.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        {
                            return ip.Address.ToString();
                        }
                    }
                }
            }
            catch { }
            return null;
        }
    }
}
