using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Obneria.TraderMobilePortableDataType;
using TraderMobilePortableLib.Account.ViewModel;
using TraderMobilePortableLib.Advice.ViewModel;
using TraderMobilePortableLib.Auth.ViewModel;
using TraderMobilePortableLib.User.ViewModel;
using Xunit;

namespace TraderMobile.Tests.Server
{
    /// <summary>
    /// The user jobs through the app's view models against the backend stand-in.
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
        public async Task RegisterWithTheIssuedCodeThenLogIn()
        {
            var api = _server.NewClient();
            var register = new RegisterViewModel(api);
            string result = null;
            register.OnRequestVerificationSuccess += () => result = "sent";
            register.OnRegisterSucceed += () => result = "registered";
            register.OnRegisterFailed += m => result = m;
            await register.RequestVerificationAsync("13900000001");
            Assert.Equal("sent", result);
            await register.RegisterAsync("13900000001", "secret1", _server.Code("register", "13900000001"));
            Assert.Equal("registered", result);

            var files = new TempFiles();
            var login = new UserLoginViewModel(api, files, files.GetDataFileDirectory() + "accounts");
            login.LoginSuccess += () => result = "logged in";
            await login.UserLogin("13900000001", "secret1");
            Assert.Equal("logged in", result);
            Assert.True(await new UserAuthViewModel(api).CheckUserLoginAndValidateAsync());
        }

        [Fact]
        public async Task RegisterWithAWrongCodeIsRefused()
        {
            var api = _server.NewClient();
            await api.RequestVerificationCodeForRegisterAsync("13900000002");
            var code = _server.Code("register", "13900000002");
            var register = new RegisterViewModel(api);
            string failure = null;
            register.OnRegisterFailed += m => failure = m;
            await register.RegisterAsync("13900000002", "secret1", code == "000000" ? "111111" : "000000");
            Assert.Equal("验证码错误", failure);
        }

        [Fact]
        public async Task LoginWithAWrongPasswordShowsTheServerMessage()
        {
            var api = _server.SignedInClient("13900000003");
            var files = new TempFiles();
            var login = new UserLoginViewModel(api, files, files.GetDataFileDirectory() + "accounts");
            string failure = null;
            login.LoginFailed += m => failure = m;
            await login.UserLogin("13900000003", "wrong-password");
            Assert.Equal("手机号或密码错误", failure);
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
                // Refused by the server: a 401, renewed and asked again.
                var user = new UserViewModel(api);
                await user.GetUserProfileAsync();
                Assert.Equal("13900000004", user.UserProfile?.PhoneNumber);
            }
        }

        [Fact]
        public async Task ResetThePasswordInThreeSteps()
        {
            var api = _server.SignedInClient("13900000005", "oldpass");
            var reset = new ResetPasswordViewModel(api);
            string result = null;
            reset.SendVerifyCodeSuccess += () => result = "sent";
            reset.VerificationAccountSuccess += () => result = "verified";
            reset.VerificationAccountFailed += m => result = m;
            reset.ResetPasswordSuccess += () => result = "reset";
            reset.ResetPasswordFailed += m => result = m;

            await reset.RequestVerifyCode("13900000005");
            Assert.Equal("sent", result);
            var code = _server.Code("reset", "13900000005");
            await reset.VerifyCode("13900000005", code == "000000" ? "111111" : "000000");
            Assert.Equal("验证码无效", result);
            await reset.SetNewPassword("13900000005", "newpass");
            Assert.Equal("请先验证手机号", result);
            await reset.VerifyCode("13900000005", code);
            Assert.Equal("verified", result);
            await reset.SetNewPassword("13900000005", "newpass");
            Assert.Equal("reset", result);
            await api.LoginByPhoneNumberAsync("13900000005", "newpass");
        }

        [Fact]
        public async Task ChangeTheProfile()
        {
            var user = new UserViewModel(_server.SignedInClient("13900000006"));
            string failure = null;
            user.OnUpdateNickNameFailed += m => failure = m;
            user.OnUpdateUserGenderFailed += m => failure = m;
            user.OnUpdateUserAvatarFailed += m => failure = m;
            await user.GetUserProfileAsync();
            Assert.Equal("13900000006", user.UserProfile.NickName);
            Assert.Null(user.UserProfile.Gender);

            var jpg = new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3, 0xFF, 0xD9 };
            await user.UpdateNickNameAsync("小明");
            await user.UpdateUserGenderAsync(Gender.Female);
            await user.UpdateUserAvatarJPGAsync(new MemoryStream(jpg));
            await user.GetUserProfileAsync();
            Assert.Null(failure);
            Assert.Equal("小明", user.UserProfile.NickName);
            Assert.Equal(Gender.Female, user.UserProfile.Gender);
            Assert.Equal(jpg, await new HttpClient().GetByteArrayAsync(user.UserProfile.AvatarUrl));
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

        [Fact]
        public async Task SendFeedback()
        {
            var feedback = new FeedbackViewModel(_server.NewClient());
            string result = null;
            feedback.OnCommitFeedbackSuccess += () => result = "sent";
            feedback.OnCommitFeedbackFailed += m => result = m;
            await feedback.CommitFeedbackAsync("行情刷新太慢", "QQ 12345");
            Assert.Equal("sent", result);
            _server.WaitForLine("feedback from QQ 12345: 行情刷新太慢");
            await feedback.CommitFeedbackAsync("", "QQ 12345");
            Assert.Equal("反馈内容不能为空", result);
        }

        [Fact]
        public async Task CommitAndReadTheOpenAccountRequest()
        {
            var account = new UserAccountViewModel(_server.SignedInClient("13900000007"));
            string failure = null;
            account.OnCommitOpenAccountInfoFailed += m => failure = m;
            await account.GetExchangesAsync();
            Assert.Equal(4, account.Exchanges.Count);
            await account.GetOpenAccountInfoAsync();
            Assert.Equal(ContactStatus.UnSelected, account.AccountInfo.Status);
            Assert.Empty(account.AccountInfo.Exchanges);

            await account.CommitOpenAccountInfoAsync("张三", new[] { "不存在的交易所" });
            Assert.Equal("交易所不存在", failure);
            failure = null;
            await account.CommitOpenAccountInfoAsync("张三", new[] { account.Exchanges[1] });
            Assert.Null(failure);
            await account.GetOpenAccountInfoAsync();
            Assert.Equal("张三", account.AccountInfo.Name);
            Assert.Equal(new[] { account.Exchanges[1] }, account.AccountInfo.Exchanges);
            Assert.Equal(ContactStatus.InProgress, account.AccountInfo.Status);
        }
    }
}
