/*
 * Matches the Xamarin.Essentials permission shape for the Android overlay, which
 * PermissionsWrapper resolves through DependencyService.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace QUALARA.Mobile.App.Essentials.Interfaces
{
    public interface IOverlayPermission
    {
        Task<PermissionStatus> CheckStatusAsync();

        void EnsureDeclared();

        Task<PermissionStatus> RequestAsync();

        bool ShouldShowRationale();
    }
}
