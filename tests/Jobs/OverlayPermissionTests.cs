using Newtonsoft.Json.Linq;
using QUALARA.Fennozo.Resources.Mobile;
using QUALARA.Tests.Servers;
using Xunit;

namespace QUALARA.Tests.Jobs
{
    [Collection("Servers")]
    public class OverlayPermissionTests
    {
        private readonly ServersFixture _servers;

        public OverlayPermissionTests(ServersFixture servers) => _servers = servers;

        /// <summary>
        /// Overlay permission prompt: with auto-start on and drawing over other apps denied, the start asks for the
        /// permission; "turn off this check" returns to the menu and the next start asks no more.
        /// </summary>
        [Fact]
        public void MissingOverlayPermissionIsAskedUntilTheCheckIsTurnedOff()
        {
            var device = HostProcess.Device(_servers.Address, JObject.Parse("{ 'permissions': { 'Overlay': 'Denied' } }"),
                JObject.Parse("{ 'auto_start_application_on_start_up': true }"));
            DemoPhone.Run(device, "tap " + ResourceMobile.CONTINUE_DEMO, "2", "tap OK");

            var asked = DemoPhone.Run(device, "tap " + ResourceMobile.PERMISSION_OVERLAY_TURNOFF_SETTING);
            var next = DemoPhone.Run(device);

            Assert.Contains(ResourceMobile.PERMISSION_OVERLAY_ANDROID_PERMISSION, asked);
            Assert.DoesNotContain(ResourceMobile.PERMISSION_OVERLAY_ANDROID_PERMISSION, next);
            Assert.Contains(ResourceMobile.MENU_ITEM_CARS_VANS, next);
        }
    }
}
