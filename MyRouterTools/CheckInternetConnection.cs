/*
 * Reports whether the machine can reach a host by sending one ICMP echo request with Ping. The
 * host is read from configuration, or a built-in fallback address is used. Only a Success reply
 * counts as connected, and any exception, from an unparsable address to a send failure, yields
 * false.
 */
#region

using System;
using System.Configuration;
using System.Net;
using System.Net.NetworkInformation;

#endregion

namespace MyRouterTools
{
    /// <summary>
    /// Check connection
    /// </summary>
    public static class CheckInternetConnection
    {
        /// <summary>
        /// Test internet connection
        /// </summary>
        /// <returns></returns>
        public static bool BTestInternetConnection()
        {
            try
            {
                Ping PingConnection =
                    new System.Net.NetworkInformation.Ping();

                // The address comes from the program's config where it names one.
                IPAddress ipAddress =
                    IPAddress.Parse(ConfigurationManager.AppSettings["InternetCheckAddress"] ?? "208.69.34.231");

                // The reply is declared outside the using block so the Ping is disposed before its
                // status is checked.
                PingReply pingReplies;
                using (PingConnection)
                    pingReplies = PingConnection.Send(ipAddress);

                switch (pingReplies.Status)
                {
                    case IPStatus.Success:

                        return true;


                    default:
                        return false;
                }

            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
