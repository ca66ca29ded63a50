using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Obneria.TraderMobilePortableDataType;
using TraderMobile.Tests.Server;
using Xunit;

namespace TraderMobile.Tests.Device
{
    /// <summary>
    /// The user centre's jobs on the device against the server, each test with its own phone
    /// number; accounts that a job needs are registered through the API.
    /// </summary>
    [Collection("Device")]
    public class UserTests
    {
        /// <summary>
        /// An 8×8 grey baseline JPEG.
        /// </summary>
        static readonly byte[] Jpeg = Convert.FromBase64String("/9j/2wBDAAEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQH/wAALCAAIAAgBAREA/8QAFAABAAAAAAAAAAAAAAAAAAAAAP/EABQQAQAAAAAAAAAAAAAAAAAAAAD/2gAIAQEAAD8AP//Z");

        /// <summary>
        /// The start's update dialog put off, then the user centre.
        /// </summary>
        static readonly string[] UserCentre = { "tap android:id/button2", "tap imageViewNaviAccount" };

        /// <summary>
        /// The one DefaultPortsServer that xUnit hands every test class in the Device collection,
        /// so accounts and codes on it outlive a single test.
        /// </summary>
        readonly DefaultPortsServer _server;

        /// <summary>
        /// xUnit builds a new UserTests for each test and passes in the same collection fixture
        /// each time.
        /// </summary>
        public UserTests(DefaultPortsServer server)
        {
            _server = server;
        }

        static string Run(params string[] commands)
        {
            // UserCentre goes first, so every command list starts with the update dialog put off
            // and the user centre open. No --data is given here.
            return Phone.Run(UserCentre.Concat(commands).ToArray());
        }

        /// <summary>
        /// Run with a data folder whose token store holds a login of a new account (the app's
        /// files/tokenstore, as the API client wrote it).
        /// </summary>
        string RunLoggedIn(string phone, params string[] commands)
        {
            // The API client writes its files into this TempFiles. Logging in as phone with
            // "secret1" is what leaves the token store there.
            var files = new TempFiles();
            _server.SignedInClient(phone, "secret1", files);
            // A GUID-named folder per run, so parallel or earlier runs never share a device data
            // folder.
            var data = Path.Combine(Path.GetTempPath(), "user-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(data, "files"));
            // GetDataFileDirectory() is joined to "tokenstore" by plain concatenation, so it must
            // end with a path separator.
            File.Copy(files.GetDataFileDirectory() + "tokenstore", Path.Combine(data, "files/tokenstore"));
            string output;
            // A single Send returns once the device has echoed the trailing "wait 0", so output
            // holds everything printed up to then. Dispose then closes stdin before the folder is
            // deleted.
            using (var device = new PhoneSession("--data", data))
                output = device.Send(UserCentre.Concat(commands).ToArray());
            Directory.Delete(data, true);
            return output;
        }

        [Fact]
        public async Task UserCentreShowsLoggedOutThenTheProfileAfterLogin()
        {
            // The profile is set through the API before the device logs in, so the values shown
            // after login can only have come from the server.
            var api = _server.SignedInClient("13700000001");
            await api.UpdateNickNameAsync("小李");
            await api.UpdateUserGenderAsync(Gender.Female);
            await api.UpdateUserAvatarJPGAsync(new MemoryStream(Jpeg));
            // screens[0] is the logged-out header and screens[1] the header after the login typed
            // on the device.
            var screens = Phone.Screens(Run("screen", "tap usercenter_header_login", "type accountEdit 13700000001", "type psdEdit secret1", "tap loginText", "screen"));
            Assert.Contains("ImageView usercenter_header_icon @drawable/defaultpic\n  LinearLayout usercenter_header_unlogin\n", screens[0]);
            Assert.DoesNotContain("usercenter_header_username", screens[0]);
            // The avatar URL names the phone number on port 6007, the fifth port the fixture is
            // started with.
            Assert.Contains("ImageView usercenter_header_icon <http://127.0.0.1:6007/avatar/13700000001-1.jpg>\n"
                + "  TextView usercenter_header_username \"小李\"\n  ImageView usercenter_header_gender @drawable/female\n  TextView usercenter_mercenter", screens[1]);
        }

        [Fact]
        public void LoginOffersTheAccountsLoggedInAndRegisteredBeforeAndRemovesThem()
        {
            // 13700000002 is registered through the API, while 13700000014 is registered on the
            // device inside the test, so the list shows one of each kind.
            _server.SignedInClient("13700000002");
            using (var phone = new PhoneSession())
            {
                phone.Send(UserCentre.Concat(new[] { "tap usercenter_header_login", "type accountEdit 13700000002", "type psdEdit secret1", "tap loginText",
                    "tap usercenter_settings", "tap logoout", "tap usercenter_header_register", "type phoneEdit 13700000014", "type registerPsdEdit secret1", "tap requestText" }).ToArray());
                // The code can only be read after the earlier Send has tapped requestText, which
                // is why this flow spans two Sends. After "tap delete" only 13700000014 is left,
                // so the first row's entry was removed, and tapping it fills accountEdit.
                var screens = Phone.Screens(phone.Send("type verificationEdit " + _server.Code("register", "13700000014"), "tap registerTxt", "tap usercenter_settings", "tap logoout",
                    "tap usercenter_header_login", "tap showMoreAccountCheckbox", "screen", "tap delete", "screen", "tap account", "screen"));
                Assert.Contains("#0\n      TextView account \"13700000002\"\n      ImageView delete\n    #1\n      TextView account \"13700000014\"", screens[0]);
                Assert.EndsWith("\npopup PopupWindow\n  ListView accountListView\n    #0\n      TextView account \"13700000014\"\n      ImageView delete", screens[1]);
                Assert.Contains("EditText accountEdit \"13700000014\"", screens[2]);
            }
        }

        [Fact]
        public void LoginNeedsElevenCharactersAndAPasswordOfSixAndShowsTheServersRefusal()
        {
            _server.SignedInClient("13700000003");
            // With a 10-digit phone, or the 5-character "wrong", login stays disabled. Only 11
            // digits with "wrong12" enables it, and then the server refuses the password.
            var output = Run("tap usercenter_header_login", "type accountEdit 1370000000", "type psdEdit wrong12", "screen",
                "type accountEdit 13700000003", "type psdEdit wrong", "screen", "type psdEdit wrong12", "screen", "tap loginText");
            var screens = Phone.Screens(output);
            Assert.Contains("Button loginText \"登录\" disabled", screens[0]);
            Assert.Contains("Button loginText \"登录\" disabled", screens[1]);
            Assert.Contains("Button loginText \"登录\"\n", screens[2]);
            Assert.EndsWith("> tap loginText\ndialog: 登陆\ntoast: 手机号或密码错误\n", output);
        }

        [Fact]
        public void RegisterWithTheCodeTheServerPrintedLogsIn()
        {
            // A session is needed because the registration code must be fetched from the server
            // between the two Sends.
            using (var phone = new PhoneSession())
            {
                phone.Send(UserCentre.Concat(new[] { "tap usercenter_header_register", "type phoneEdit 13700000004", "type registerPsdEdit secret1", "tap requestText", "screen" }).ToArray());
                var output = phone.Send("type verificationEdit " + _server.Code("register", "13700000004"), "tap registerTxt", "screen");
                var screens = Phone.Screens(output);
                Assert.Contains("> tap requestText\ntoast: 验证码已发送", output);
                // Once a code is requested, the request button counts down and stays disabled,
                // while register stays disabled until a code is typed.
                Assert.Matches("TextView requestText \"已发送 \\d+s\" disabled", screens[0]);
                Assert.Contains("Button registerTxt \"注册\" disabled", screens[0]);
                Assert.Contains("> tap registerTxt\ndialog: 注册\nfinish: RegisterActivity", output);
                Assert.Contains("TextView usercenter_header_username \"13700000004\"", screens[1]);
            }
        }

        [Fact]
        public void RegisterRefusesAWrongCode()
        {
            // "12345" is never the server's code for this phone, so register ends with the
            // wrong-code toast.
            var output = Run("tap usercenter_header_register", "type phoneEdit 13700000005", "tap requestText",
                "type verificationEdit 12345", "type registerPsdEdit secret1", "tap registerTxt");
            Assert.EndsWith("> tap registerTxt\ndialog: 注册\ntoast: 验证码错误\n", output);
        }

        [Fact]
        public void ResetPasswordInThreeStepsThenLogInWithTheNewOne()
        {
            _server.SignedInClient("13700000006");
            using (var phone = new PhoneSession())
            {
                // screens[0] is the verification step, which shows the phone with its middle four
                // digits masked.
                phone.Send(UserCentre.Concat(new[] { "tap usercenter_header_login", "tap resetPasswordText", "type phoneEdit 13700000006", "tap next_view", "screen" }).ToArray());
                // "1234" is tried first and refused with 验证码无效. The real code then passes, the new
                // password is set, and logging in with it succeeds.
                var output = phone.Send("type verification_edit 1234", "tap next_view", "type verification_edit " + _server.Code("reset", "13700000006"),
                    "tap next_view", "type psd_edit newpass1", "tap confirm_view", "type accountEdit 13700000006", "type psdEdit newpass1", "tap loginText", "screen");
                var screens = Phone.Screens(output);
                Assert.Contains("TextView phone_used \"137****0006\"", screens[0]);
                Assert.Contains("> tap next_view\ntoast: 验证码无效\n", output);
                Assert.Contains("> tap confirm_view\ndialog: 重置密码\ntoast: 重置密码成功\nfinish: ResetPsdActivity", output);
                Assert.Contains("TextView usercenter_header_username \"13700000006\"", screens[1]);
            }
        }

        [Fact]
        public void ResetRefusesAnUnregisteredPhoneAndAsksAgainOnTap()
        {
            // 13700000007 is never registered, so both next_view and a later tap on
            // request_verifcation get the unregistered toast.
            var output = Run("tap usercenter_header_login", "tap resetPasswordText", "type phoneEdit 13700000007", "tap next_view", "screen", "tap request_verifcation");
            Assert.Contains("> tap next_view\ntoast: 该手机号未注册\n", output);
            Assert.Contains("TextView request_verifcation \"发送校验码\"\n", Phone.LastScreen(output));
            Assert.EndsWith("> tap request_verifcation\ntoast: 该手机号未注册\n", output);
        }

        [Fact]
        public async Task ProfileNicknameGenderAndAvatarShowAfterReload()
        {
            var picture = Path.Combine(Path.GetTempPath(), "avatar-" + Guid.NewGuid().ToString("N") + ".jpg");
            File.WriteAllBytes(picture, Jpeg);
            // The picture is picked twice. The output shows a crop intent on that file's path
            // between the gallery choice and the upload.
            var output = RunLoggedIn("13700000008", "tap usercenter_header_icon",
                "tap usercenter_nickname", "screen", "type usercenter_header_username 小王", "tap title_right_text",
                "tap usercenter_gender", "screen", "tap female", "tap save",
                "tap usercenter_avatar", "tap select_picture_from_gallery", "pick " + picture, "pick " + picture, "screen", "back", "screen");
            File.Delete(picture);
            var screens = Phone.Screens(output);
            Assert.Contains("TextView title_right_text \"保存\" disabled", screens[0]);
            // Both save buttons start disabled, and male is the activated choice before female is
            // tapped.
            Assert.Contains("TextView save \"保存\" disabled\n  TextView male \"男\" activated", screens[1]);
            Assert.Contains("external: Intent { act=com.android.camera.action.CROP dat=file://" + picture, output);
            Assert.Contains("dialog: 上传头像\ntoast: 更新头像成功", output);
            var avatar = "http://127.0.0.1:6007/avatar/13700000008-1.jpg";
            Assert.Contains("TextView usercenter_header_username \"小王\"", screens[2]);
            Assert.Contains("TextView user_gender \"女\"", screens[2]);
            Assert.Contains("ImageView usercenter_header_icon <" + avatar + ">", screens[2]);
            // The bytes served at the avatar URL must equal the JPEG uploaded, so the server
            // stores and returns it unchanged.
            Assert.Equal(Jpeg, await new HttpClient().GetByteArrayAsync(avatar));
            Assert.Contains("TextView usercenter_header_username \"小王\"\n  ImageView usercenter_header_gender @drawable/female", screens[3]);
        }

        [Fact]
        public void FeedbackIsSent()
        {
            var output = Run("tap usercenter_feedback", "type content 行情刷新太慢", "type contact_info 13700000009", "tap save");
            Assert.EndsWith("> tap save\ndialog: 提交反馈\ntoast: 提交建议成功\nfinish: FeedbackActivity\n", output);
            // The feedback only counts as sent once the server prints a line with the contact and
            // content.
            _server.WaitForLine("feedback from 13700000009: 行情刷新太慢");
        }

        [Fact]
        public void FeedbackWithoutContentIsRefused()
        {
            var output = Run("tap usercenter_feedback", "type contact_info 13700000010", "tap save");
            // With no content typed, the save tap is not taken at all: no dialog, toast or finish
            // follows.
            Assert.EndsWith("> tap save\nnothing takes the tap\n", output);
        }

        [Fact]
        public void OpenAccountRequestIsSentAndThenLocksTheForm()
        {
            // Rows 1 and 3 of exchangeListView are chosen. The server's line lists their names in
            // that order, comma-joined.
            var output = RunLoggedIn("13700000011", "tap usercenter_mercenter", "screen",
                "type nameEdit 王小明", "tap exchangeListView 1", "tap exchangeListView 3", "tap commitView", "tap usercenter_mercenter", "screen");
            var screens = Phone.Screens(output);
            Assert.Contains("EditText mobileEdit \"13700000011\" disabled", screens[0]);
            Assert.Contains("> tap commitView\ntoast: 信息提交成功\nfinish: CheckOpenAccountActivity", output);
            _server.WaitForLine("open-account request from 13700000011: 王小明, 上海期货交易所,郑州商品交易所");
            Assert.Contains("EditText nameEdit \"王小明\" disabled", screens[1]);
            Assert.Contains("#3\n      TextView exchange \"郑州商品交易所\" disabled activated", screens[1]);
            // After one request, reopening shows the name, the chosen rows and commit all
            // disabled, with the waiting tip.
            Assert.Contains("TextView waitingTipView \"开户申请审核中\"\n  Button commitView \"提交\" disabled", screens[1]);
        }

        [Fact]
        public void OpenAccountNeedsANameAndAnExchange()
        {
            var output = RunLoggedIn("13700000012", "tap usercenter_mercenter", "tap commitView", "type nameEdit 王小明", "tap commitView");
            // Name is checked before exchange: the first commit asks for a name, the second, with
            // a name, asks for an exchange.
            Assert.Contains("> tap commitView\ntoast: 请输入姓名\n> type nameEdit 王小明\n> tap commitView\ntoast: 请选择交易所\n", output);
        }

        [Fact]
        public void SettingsShowAndClearTheCacheAndLogOut()
        {
            // "back" first leaves the user centre, then news and home are opened before the user
            // centre and settings. screens[0] shows a nonzero KB cache, and screens[1] and
            // screens[2] show 0B after clearing and after reopening settings.
            var output = RunLoggedIn("13700000013", "back", "tap news", "tap navigation", "tap imageViewNaviAccount",
                "tap usercenter_settings", "screen", "tap cacheLayout", "screen", "back", "tap usercenter_settings", "screen", "tap logoout", "screen");
            var screens = Phone.Screens(output);
            Assert.Matches("TextView cacheText \"[0-9.]+KB\"", screens[0]);
            Assert.Contains("TextView cacheText \"0B\"", screens[1]);
            Assert.Contains("TextView cacheText \"0B\"", screens[2]);
            Assert.Contains("> tap logoout\ntoast: 退出登录\nfinish: SysSettingsActivity", output);
            Assert.Contains("TextView usercenter_header_login \"登录\"", screens[3]);
        }

        [Fact]
        public void AboutShowsTheVersionAndTheDutyPage()
        {
            // The duty page is closed before the update check, whose tap opens a market intent
            // instead of downloading.
            var output = Run("tap usercenter_about", "screen", "tap about_duty", "screen", "tap duty_nav_close", "tap about_app_update_check");
            var screens = Phone.Screens(output);
            Assert.Contains("TextView about_version \"版本号：1.0\"", screens[0]);
            Assert.Contains("WebView duty_web_view http://127.0.0.1:6007/mobile/duty", screens[1]);
            Assert.EndsWith("> tap about_app_update_check\nexternal: Intent { act=android.intent.action.VIEW dat=market://details?id=tradermobiledroid.tradermobiledroid }\n", output);
        }

        /// <summary>
        /// A package as the stand-in reads one: a zip with a plain-text manifest and a signature block.
        /// </summary>
        static void WritePackage(string file, string signer)
        {
            // The app folder under a fresh data folder doesn't exist yet, and ZipFile.Open won't
            // create it.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // Create mode fails if the file already exists, so each call needs a new path, which
            // the GUID folder in Update gives.
            using (var zip = ZipFile.Open(file, ZipArchiveMode.Create))
            {
                using (var manifest = new StreamWriter(zip.CreateEntry("AndroidManifest.xml").Open()))
                    manifest.Write("<manifest package=\"tradermobiledroid.tradermobiledroid\" />");
                // The signer text is the whole CERT.RSA entry. The installed package holds "us",
                // and the new one holds the signer passed in.
                using (var signature = new StreamWriter(zip.CreateEntry("META-INF/CERT.RSA").Open()))
                    signature.Write(signer);
            }
        }

        /// <summary>
        /// The installed app signed by "us"; the start's update accepted and its download finished
        /// with a package signed by the signer. Returns what the device printed from the tap on.
        /// </summary>
        static string Update(string signer)
        {
            // The installed package goes to app/base.apk under the data folder, and new.apk is the
            // file the download is finished with.
            var data = Path.Combine(Path.GetTempPath(), "user-" + Guid.NewGuid().ToString("N"));
            WritePackage(Path.Combine(data, "app/base.apk"), "us");
            WritePackage(Path.Combine(data, "new.apk"), signer);
            string output;
            using (var phone = new PhoneSession("--data", data))
            {
                // button1 accepts the start's update dialog, where UserCentre's button2 puts it
                // off.
                phone.Send("tap android:id/button1");
                // "download 1 FILE" finishes download #1 with the given file. It is sent
                // separately, so the tap's output is complete first.
                output = phone.Send("download 1 " + data + "/new.apk");
            }
            Directory.Delete(data, true);
            // Everything the device printed before the tap is cut off, so the StartsWith check
            // begins at the tap.
            output = output.Substring(output.IndexOf("> tap android:id/button1"));
            Assert.StartsWith("> tap android:id/button1\nservice: DownloadService started\n"
                + "download: #1 http://127.0.0.1:6007/download/TraderMobile.apk -> " + data + "/external/Download/TraderMobile.apk\n", output);
            Assert.Contains("service: DownloadService stopped", output);
            // Replacing the GUID folder path with DATA lets callers assert fixed strings.
            return output.Replace(data, "DATA");
        }

        [Fact]
        public void UpdateOnStartDownloadsAndAsksToInstall()
        {
            // A package signed by "us", the installed signer, ends in a VIEW intent that installs
            // the downloaded file.
            Assert.Contains("> download 1 DATA/new.apk\nexternal: Intent { act=android.intent.action.VIEW cat=[android.intent.category.DEFAULT] "
                + "dat=file://DATA/external/Download/TraderMobile.apk typ=application/vnd.android.package-archive }", Update("us"));
        }

        [Fact]
        public void UpdateSignedByAnotherIsNotInstalled()
        {
            // With a different signer, no external intent is printed at all after the download.
            Assert.DoesNotContain("external:", Update("someone else"));
        }
    }
}
