// Stand-in for Xamarin.Essentials.Connectivity: the network state comes from device.json
// ("networkAccess": "Internet" by default, "connectionProfiles": ["WiFi"] by default).
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        Unknown,
        None,
        Local,
        ConstrainedInternet,
        Internet
    }

    public enum ConnectionProfile
    {
        Unknown,
        Bluetooth,
        Cellular,
        Ethernet,
        WiFi
    }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public ConnectivityChangedEventArgs(NetworkAccess access, IEnumerable<ConnectionProfile> connectionProfiles)
        {
            NetworkAccess = access;
            ConnectionProfiles = connectionProfiles;
        }

        public NetworkAccess NetworkAccess { get; }
        public IEnumerable<ConnectionProfile> ConnectionProfiles { get; }
    }

    public static class Connectivity
    {
        /// <summary>
        /// A missing or unrecognised name gives Internet here; Xamarin.Essentials reads the
        /// platform's live network state instead.
        /// </summary>
        public static NetworkAccess NetworkAccess =>
            Enum.TryParse(DeviceFolder.Text("networkAccess", null), true, out NetworkAccess access) ? access : NetworkAccess.Internet;

        public static IEnumerable<ConnectionProfile> ConnectionProfiles =>
            DeviceFolder.Value("connectionProfiles", new[] { "WiFi" })
                .Select(p => Enum.TryParse(p, true, out ConnectionProfile profile) ? profile : ConnectionProfile.Unknown)
                .ToList();

        /// <summary>The stand-in device's network does not change while the app runs.</summary>
        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;
    }
}
