namespace QUALARA.Mobile.App.Models;

using QUALARA.Mobile.App.Models.Enums;
using QUALARA.Mobile.App.Models.InternetAvailabilityEvent;

/// <summary>
/// Represent a service to get information about network statues
/// </summary>
public interface INetworkStatus
{
    /// <summary>
    /// Gets or sets the bandWidth
    /// </summary>
    ConnectivityLevel BandWidth { get; set; }

    /// <summary>
    /// Gets the current internet availability.
    /// </summary>
    InternetAvailability CurrentInternetAvailability { get; }

    /// <summary>
    /// Internet availability event handler
    /// </summary>
    event InternetAvailabilityEventHandler InternetAvailabilityChanged;

    /// <summary>
    /// Registers for network status change notification.
    /// </summary>
    void RegisterForNetworkStatusChangeNotification();

    /// <summary>
    /// Sets the network status.
    /// </summary>
    void SetNetworkStatus();

    /// <summary>
    /// Unregister from network status change notification.
    /// </summary>
    void UnRegisterForNetworkStatusChangeNotification();
}
