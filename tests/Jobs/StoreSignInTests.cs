using QUALARA.Fennozo.Resources.Mobile;
using QUALARA.Tests.Servers;
using Xunit;

namespace QUALARA.Tests.Jobs
{
    [Collection("Servers")]
    public class StoreSignInTests
    {
        private readonly ServersFixture _servers;

        public StoreSignInTests(ServersFixture servers) => _servers = servers;

        /// <summary>
        /// Store sign-in: on the landing page, Help opens the help page; Sign in sends the account to the
        /// app-store sign-in service, which refuses: the app says it found no account and stays on
        /// the sign-in page.
        /// </summary>
        [Fact]
        public void SignInIsRefusedByTheSignInServiceAndHelpOpens()
        {
            var device = HostProcess.Device(_servers.Address);

            var shown = DemoPhone.Run(device, "tap " + ResourceMobile.HELP, "back", "tap " + ResourceMobile.SIGN_IN,
                "type 1 someone@example.com", "type 2 secret", "tap " + ResourceMobile.SIGN_IN);

            Assert.Contains("== < " + ResourceMobile.HELP + " ==", shown);
            Assert.Contains(ResourceMobile.STORE_MESSAGE_UNABLE_TO_FIND_ACCOUNT, shown);
        }
    }
}
