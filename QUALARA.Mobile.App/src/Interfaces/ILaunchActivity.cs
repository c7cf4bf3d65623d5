/*
 * Contract with a single method that opens the app's settings.
 */
namespace QUALARA.Mobile.App.Interfaces
{
    public interface ILaunchActivity
    {
         void LaunchAppSettings();
    }
}
