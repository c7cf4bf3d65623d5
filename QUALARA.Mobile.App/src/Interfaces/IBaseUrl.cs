/*
 * Contract whose single method returns a base URL as a string.
 */
namespace QUALARA.Mobile.App.Interfaces
{
    public interface IBaseUrl
    {
        string Get();
    }
}
