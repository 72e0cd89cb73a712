/*
 * Holds the MAC address of a peer station, copied from a WlanStation or given as text.
 */
using System;
using MyRouter.Wlan;

using Logger_Handdler;

namespace MyRouter.Host
{
    public class ConnectedPeer
    {
        public ConnectedPeer(WlanStation peer)
        {
            // If reading the station fails, the error is logged and MacAddress stays null.
            try
            {
                this.MacAddress = peer.MacAddress;
            }
            catch (Exception exp)
            {
                LogFile.WriteLog(ErrorCode.WriteLoggerFile.Error.ToString(), "MyRouter.Host:::ConnectedPeer:::ConnectedPeer", exp.Message, exp.StackTrace);
            }
        }
        public ConnectedPeer(string macAddress)
        {
            this.MacAddress= macAddress;
        }
        public string MacAddress { get; set; }
    }
}
