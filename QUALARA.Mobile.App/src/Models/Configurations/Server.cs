namespace QUALARA.Mobile.App.Models.Configurations
{
    /// <summary>
    /// A remote server entry of the configuration file: name, address, port and its credentials.
    /// </summary>
    public class Server
    {
        public string Name { get; set; }
        public string Url { get; set; }
        public ushort? Port { get; set; }
        public Authentication Authentication { get; set; }
    }
}
