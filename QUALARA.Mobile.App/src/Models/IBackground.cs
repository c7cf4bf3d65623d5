using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Models;

/// <summary>
/// Check if checking for update and download starting is allowed
/// </summary>
public interface IBackground
{
    /// <summary>
    /// this check if checking for update and download starting is allowed
    /// </summary>
    /// <returns>true if is allowed, else false</returns>
    Task<bool> AllowStartCheckUpdateBackgroundService();
}
