namespace QUALARA.Fennozo.ExtranetService.Api.Http
{
    internal interface IRemoteServer
    {
        /// <summary>
        /// Get the server address. 
        /// Mainly this address is the web address from where the server resides. 
        /// This address can be domain name or address. 
        /// </summary>
        string Address { get; }

        /// <summary>
        /// Get the server port. 
        /// Mainly this port is the port from where server related application process works. 
        /// Typically, this value is more than 0 and less than 65536.
        /// 
        /// For example:
        /// 80 or 396
        /// </summary>
        uint? Port { get; }

        /// <summary>
        /// Server can require a special authentication via basic authntication or form authentication, or special-crafted security inhcanced letters
        /// </summary>
        IUserAuthentication Authentication { get; }
    }
}
