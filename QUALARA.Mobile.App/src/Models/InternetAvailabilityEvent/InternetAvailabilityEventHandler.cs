/*
 * Signature of a handler that receives the internet availability change arguments.
 */
namespace QUALARA.Mobile.App.Models.InternetAvailabilityEvent
{
    public delegate void InternetAvailabilityEventHandler(InternetAvailabilityChangedArgs args);
}
