// Stand-in for the backend's identity and user services: the OAuth token endpoint (password and
// refresh_token grants), phone registration with verification codes (printed on the console, no
// SMS), password reset, profiles, avatar, open-account requests and feedback, all in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Obneria.TraderMobilePortableDataType;
using PortableCSharpLib.WebApi.Common;

namespace TraderServer
{
    public static class Accounts
    {
        class User
        {
            public string Password;
            public UserProfile Profile;
            public byte[] Avatar;
            public int AvatarVersion;
            public OpenAccountInfo OpenAccount;
        }

        class PhoneAndCode
        {
            public string PhoneNumber { get; set; }
            public string Password { get; set; }
            public string NewPassword { get; set; }
            public string VerificationCode { get; set; }
            public string Code { get; set; }
        }

        static readonly object Sync = new object();
        static readonly Dictionary<string, User> Users = new Dictionary<string, User>();
        /// <summary>Codes by "register:phone" or "reset:phone".</summary>
        static readonly Dictionary<string, string> Codes = new Dictionary<string, string>();
        static readonly HashSet<string> ResetVerified = new HashSet<string>();
        static readonly Dictionary<string, (string Phone, DateTime Expires)> AccessTokens = new Dictionary<string, (string, DateTime)>();
        static readonly Dictionary<string, string> RefreshTokens = new Dictionary<string, string>();
        static readonly List<(string Phone, string Content, string ContactInfo)> Feedbacks = new List<(string, string, string)>();

        /// <summary>
        /// POST /token. Every refusal is 400 {error, error_description}; the app shows the description.
        /// </summary>
        public static async Task Token(HttpContext ctx)
        {
            var form = await ctx.Request.ReadFormAsync();
            string phone = null, error = "invalid_grant", description = null, body = null;
            lock (Sync)
            {
                if (form["grant_type"] == "password")
                {
                    if (Users.TryGetValue(form["username"], out var user) && user.Password == form["password"])
                        phone = form["username"];
                    else
                        description = "手机号或密码错误";
                }
                else if (form["grant_type"] == "refresh_token")
                {
                    if (!RefreshTokens.Remove(form["refresh_token"].ToString(), out phone))
                        description = "登录已过期，请重新登录";
                }
                else
                {
                    error = "unsupported_grant_type";
                    description = "不支持的授权方式";
                }
                if (phone != null)
                {
                    var now = DateTime.UtcNow;
                    var token = new Token
                    {
                        AccessToken = NewSecret(),
                        RefreshToken = NewSecret(),
                        TokenType = "bearer",
                        ExpiresIn = Program.TokenSeconds,
                        Issued = now,
                        Expires = now.AddSeconds(Program.TokenSeconds)
                    };
                    AccessTokens[token.AccessToken] = (phone, token.Expires);
                    RefreshTokens[token.RefreshToken] = phone;
                    body = JsonConvert.SerializeObject(token);
                    Console.WriteLine($"token issued to {phone} by {form["grant_type"]}");
                }
            }
            if (body == null)
            {
                ctx.Response.StatusCode = 400;
                body = JsonConvert.SerializeObject(new { error, error_description = description });
            }
            ctx.Response.ContentType = "application/json";
            await ctx.Response.WriteAsync(body);
        }

        static string NewSecret()
        {
            return Convert.ToBase64String(RandomNumberGenerator.GetBytes(24)).Replace('+', '-').Replace('/', '_');
        }

        /// <summary>
        /// The phone of the bearer token the request carries, or null when it has none, or an
        /// unknown or expired one.
        /// </summary>
        public static string UserOf(HttpContext ctx)
        {
            var header = ctx.Request.Headers.Authorization.ToString();
            if (!header.StartsWith("bearer ", StringComparison.OrdinalIgnoreCase)) return null;
            lock (Sync)
            {
                return AccessTokens.TryGetValue(header.Substring(7).Trim(), out var t) && t.Expires > DateTime.UtcNow ? t.Phone : null;
            }
        }

        public static object SendCode(Call call, string purpose)
        {
            var phone = call.Json<string>();
            lock (Sync)
            {
                if (string.IsNullOrEmpty(phone) || phone.Length != 11 || !phone.All(char.IsDigit))
                    throw new Refusal("手机号格式不正确");
                if (purpose == "register" && Users.ContainsKey(phone))
                    throw new Refusal("该手机号已注册");
                if (purpose == "reset" && !Users.ContainsKey(phone))
                    throw new Refusal("该手机号未注册");
                var code = RandomNumberGenerator.GetInt32(1000000).ToString("D6");
                Codes[purpose + ":" + phone] = code;
                Console.WriteLine($"verification code for {purpose} {phone}: {code}");
            }
            return null;
        }

        /// <summary>
        /// Takes the code issued for the purpose and phone when it matches; a code is good once.
        /// </summary>
        static bool TakeCode(string purpose, string phone, string code)
        {
            var key = purpose + ":" + phone;
            return Codes.TryGetValue(key, out var issued) && issued == code && Codes.Remove(key);
        }

        public static object Register(Call call)
        {
            var r = call.Json<PhoneAndCode>();
            lock (Sync)
            {
                if (Users.ContainsKey(r.PhoneNumber)) throw new Refusal("该手机号已注册");
                if (string.IsNullOrEmpty(r.Password)) throw new Refusal("密码不能为空");
                if (!TakeCode("register", r.PhoneNumber, r.VerificationCode)) throw new Refusal("验证码错误");
                Users[r.PhoneNumber] = new User
                {
                    Password = r.Password,
                    Profile = new UserProfile { UserName = r.PhoneNumber, PhoneNumber = r.PhoneNumber, NickName = r.PhoneNumber }
                };
                Console.WriteLine($"registered {r.PhoneNumber}");
            }
            return null;
        }

        public static object ValidateResetCode(Call call)
        {
            var r = call.Json<PhoneAndCode>();
            lock (Sync)
            {
                if (!TakeCode("reset", r.PhoneNumber, r.Code)) return false;
                ResetVerified.Add(r.PhoneNumber);
                return true;
            }
        }

        /// <summary>
        /// The app sends no code here: the phone must have passed ValidateResetCode first.
        /// </summary>
        public static object ResetPassword(Call call)
        {
            var r = call.Json<PhoneAndCode>();
            lock (Sync)
            {
                if (string.IsNullOrEmpty(r.NewPassword)) throw new Refusal("密码不能为空");
                if (!ResetVerified.Remove(r.PhoneNumber ?? "") || !Users.TryGetValue(r.PhoneNumber, out var user))
                    throw new Refusal("请先验证手机号");
                user.Password = r.NewPassword;
                foreach (var t in AccessTokens.Where(t => t.Value.Phone == r.PhoneNumber).ToList()) AccessTokens.Remove(t.Key);
                foreach (var t in RefreshTokens.Where(t => t.Value == r.PhoneNumber).ToList()) RefreshTokens.Remove(t.Key);
            }
            return null;
        }

        public static object Profile(Call call)
        {
            lock (Sync) return Users[call.User].Profile;
        }

        public static object NickName(Call call)
        {
            var nickName = call.Json<string>()?.Trim();
            if (string.IsNullOrEmpty(nickName)) throw new Refusal("昵称不能为空");
            lock (Sync) Users[call.User].Profile.NickName = nickName;
            return null;
        }

        public static object Gender(Call call)
        {
            var gender = call.Json<Gender>();
            lock (Sync) Users[call.User].Profile.Gender = gender;
            return null;
        }

        /// <summary>
        /// The body is the JPEG in base64; the profile then points at it on the web port.
        /// </summary>
        public static object Avatar(Call call)
        {
            byte[] jpg;
            try { jpg = Convert.FromBase64String(call.Json<string>() ?? ""); }
            catch (FormatException) { throw new Refusal("头像格式不正确"); }
            if (jpg.Length == 0) throw new Refusal("头像不能为空");
            lock (Sync)
            {
                var user = Users[call.User];
                user.Avatar = jpg;
                user.AvatarVersion++;
                var request = call.Context.Request;
                user.Profile.AvatarUrl = $"{request.Scheme}://{request.Host.Host}:{Program.WebPort}/avatar/{call.User}-{user.AvatarVersion}.jpg";
            }
            return null;
        }

        /// <summary>
        /// The avatar that GET /avatar/{phone}-{version}.jpg names, if it is the current one.
        /// </summary>
        public static byte[] AvatarFile(string name)
        {
            lock (Sync)
            {
                return Users.TryGetValue(name.Split('-')[0], out var user) && name == $"{name.Split('-')[0]}-{user.AvatarVersion}.jpg" ? user.Avatar : null;
            }
        }

        public static object CommitOpenAccount(Call call)
        {
            var info = call.Json<OpenAccountInfo>();
            if (string.IsNullOrWhiteSpace(info.Name)) throw new Refusal("姓名不能为空");
            if (info.Exchanges == null || info.Exchanges.Count == 0) throw new Refusal("请选择交易所");
            if (info.Exchanges.Any(e => !Program.Data.Exchanges.Contains(e))) throw new Refusal("交易所不存在");
            info.Status = ContactStatus.InProgress;
            lock (Sync) Users[call.User].OpenAccount = info;
            Console.WriteLine($"open-account request from {call.User}: {info.Name}, {string.Join(",", info.Exchanges)}");
            return null;
        }

        public static object OpenAccount(Call call)
        {
            lock (Sync) return Users[call.User].OpenAccount ?? new OpenAccountInfo { Exchanges = new List<string>() };
        }

        /// <summary>
        /// Anonymous; the user is attached when the request carries a valid token.
        /// </summary>
        public static object Feedback(Call call)
        {
            var r = JsonConvert.DeserializeAnonymousType(call.Body, new { Content = "", ContactInfo = "" });
            if (string.IsNullOrWhiteSpace(r?.Content)) throw new Refusal("反馈内容不能为空");
            lock (Sync) Feedbacks.Add((call.User, r.Content, r.ContactInfo));
            Console.WriteLine($"feedback from {call.User ?? r.ContactInfo}: {r.Content}");
            return null;
        }
    }
}
