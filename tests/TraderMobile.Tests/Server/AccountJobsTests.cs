using System.Threading.Tasks;
using TraderMobilePortableLib.Auth.ViewModel;
using TraderMobilePortableLib.User.ViewModel;
using Xunit;

namespace TraderMobile.Tests.Server
{
    /// <summary>
    /// What the user tests on the device don't reach: an expired token and a profile asked for
    /// without a login, through the app's view models against the backend stand-in.
    /// </summary>
    [Collection("TraderServer")]
    public class AccountJobsTests
    {
        readonly TraderServerProcess _server;

        public AccountJobsTests(TraderServerProcess server)
        {
            _server = server;
        }

        [Fact]
        public async Task AnExpiredTokenIsRefreshed()
        {
            using (var server = new TraderServerProcess(tokenSeconds: 1))
            {
                var api = server.SignedInClient("13900000004");
                await Task.Delay(1500);
                // Checked on the device's clock first, then renewed with the refresh token.
                Assert.True(await new UserAuthViewModel(api).CheckUserLoginAndValidateAsync());
                await Task.Delay(1500);
                // Refused by the server: a 401, renewed and the same POST sent again.
                var user = new UserViewModel(api);
                string failure = null;
                user.OnUpdateNickNameFailed += m => failure = m;
                await user.UpdateNickNameAsync("小明");
                Assert.Null(failure);
                await user.GetUserProfileAsync();
                Assert.Equal("小明", user.UserProfile?.NickName);
            }
        }

        [Fact]
        public async Task TheProfileNeedsALogin()
        {
            var user = new UserViewModel(_server.NewClient());
            bool denied = false;
            user.OnAuthAccessDenied += () => denied = true;
            await user.GetUserProfileAsync();
            Assert.True(denied);
        }
    }
}
