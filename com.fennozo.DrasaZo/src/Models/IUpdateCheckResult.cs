/*
 * Base result shared by app and database update checks: whether an update is available.
 */
namespace com.fennozo.DrasaZo.Models
{
    public interface IUpdateCheckResult
    {
        bool UpdateAvailable { get; set; }
    }
}
