// Stand-in for Xamarin.Essentials.Permissions: every permission answers Granted unless device.json says
// otherwise, e.g. { "permissions": { "Camera": "Denied" } }; a request gets the same answer (the user's choice).
using System;
using System.Threading.Tasks;
using StandIn;

namespace Xamarin.Essentials
{
    public enum PermissionStatus
    {
        Unknown,
        Denied,
        Disabled,
        Granted,
        Restricted
    }

    public static partial class Permissions
    {
        public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePermission, new() =>
            new TPermission().CheckStatusAsync();

        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new() =>
            new TPermission().RequestAsync();

        public abstract class BasePermission
        {
            public abstract Task<PermissionStatus> CheckStatusAsync();
            public abstract Task<PermissionStatus> RequestAsync();
            public abstract void EnsureDeclared();
            public abstract bool ShouldShowRationale();
        }

        public class BasePlatformPermission : BasePermission
        {
            public override Task<PermissionStatus> CheckStatusAsync() =>
                Task.FromResult(Enum.TryParse(DeviceFolder.Text("permissions." + GetType().Name, null), true, out PermissionStatus status)
                    ? status
                    : PermissionStatus.Granted);

            /// <summary>
            /// No dialog appears and the stored answer comes back, unlike Xamarin.Essentials, which
            /// asks the user.
            /// </summary>
            public override Task<PermissionStatus> RequestAsync() => CheckStatusAsync();

            /// <summary>
            /// Empty here; in Xamarin.Essentials this throws when the permission is missing from
            /// the Android manifest.
            /// </summary>
            public override void EnsureDeclared()
            {
            }

            public override bool ShouldShowRationale() => CheckStatusAsync().Result != PermissionStatus.Granted;
        }

        public class Camera : BasePlatformPermission { }
        public class Phone : BasePlatformPermission { }
        public class StorageRead : BasePlatformPermission { }
        public class StorageWrite : BasePlatformPermission { }
    }
}
