namespace MyRouter.Wlan
{
    /// <summary>
    /// A station joined to the hosted network.
    /// </summary>
    public class WlanStation
    {
        public WlanStation(string macAddress)
        {
            MacAddress = macAddress;
        }

        public string MacAddress { get; private set; }
    }
}
