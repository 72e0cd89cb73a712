namespace MyRouter.Host
{
    /// <summary>
    /// A network connection of this machine that can be shared with the hosted network.
    /// </summary>
    public class SharableConnection
    {
        public string Name { get; set; }
        public string DeviceName { get; set; }
        public string Guid { get; set; }
    }
}
