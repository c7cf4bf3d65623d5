using Android.Content;

namespace QUALARA.Mobile.App.Droid
{
    /// <summary>
    /// Reads the app's restriction values into a QUALARAAppRestrictions object.
    /// </summary>
    public interface ICRSAppRestrictionsReader
    {
        QUALARAAppRestrictions GetQUALARAAppRestrictionsFromAppConfig();
    }
}
