/*
 * Wraps a remote HTTP API for quotes, news, calendar data, app update and review status, and
 * phone-number accounts. Each call becomes a GET or POST through an IHttpRequestCommon helper, and
 * the reply is decoded from a JSON envelope. InitAsync must run first: it downloads a table that
 * maps operation names to relative paths, and nearly every method builds its URL as BaseUrl plus
 * the path looked up in that table. Replies pass two gates, a 2xx HTTP status and then an envelope
 * StatusCode in the range accepted by CheckIsSuccess; an envelope failure is raised as
 * ServerErrorException with the server's messages joined. Login, token refresh and logout skip the
 * table: they use the authorize address and store tokens in the ITokenManager that the HTTP helper
 * shares.
 */
using Newtonsoft.Json;
using PortableCSharpLib.Exceptions;
using PortableCSharpLib.WebApi.Common;
using PortableTechnicalAnalysis;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using NewsAndCalendar.DataType;
using NewsAndCalendarCapture.DataType;
using Obneria.TraderMobilePortableDataType;

namespace PortableCSharpLib.WebApi
{
    /// <summary>
    /// Stateful client: one instance holds the downloaded route table, the HTTP helper and the
    /// token manager, and every public request method depends on them.
    /// </summary>
    public class ApiRequest : IApiRequest
    {
        ///<summary>
        ///所有请求的url根地址
        ///</summary>
        public string BaseUrl { get; private set; }
        /// <summary>
        /// Becomes true only after the route download in InitAsync finishes without throwing. The
        /// request methods never read it, so callers who skip InitAsync fail later, when a method
        /// indexes the still-null route table.
        /// </summary>
        public bool IsInited { get; private set; }

        /// <summary>
        /// Built once in the constructor from the authorize address and the token manager. Every
        /// network call in the class goes through it.
        /// </summary>
        private IHttpRequestCommon _httpRequest;
        /// <summary>
        /// Maps an operation name such as "GetNewsMeta" to a path that is appended to BaseUrl. It
        /// is null until GetApiUrl assigns it, and a name missing from the server's table makes the
        /// indexer throw KeyNotFoundException.
        /// </summary>
        private Dictionary<string, string> _apiToUrl;
        /// <summary>
        /// Path of the route-table endpoint, relative to BaseUrl, used only by GetApiUrl.
        /// </summary>
        private string _urlForGetApi;
        /// <summary>
        /// Complete address, used as given without BaseUrl, for both the password login and the
        /// refresh-token request.
        /// </summary>
        private string _authorizeAddr;
        /// <summary>
        /// The same instance is also handed to HttpRequestCommon, so a token stored here is the one
        /// the helper is later asked to load.
        /// </summary>
        private ITokenManager _tokenManager;

        /// <param name="baseUrl">所有请求的url根地址</param>
        /// <param name="authorizeAddr">授权请求的地址,完整地址</param>
        public ApiRequest(string baseUrl, string urlForGetApi, string authorizeAddr, ITokenManager tokenManager, WebApiCommon.Interfaces.IHttpRequestBase httpRequestBase = null)
        {
            // The constructor makes no network call; the route table stays null until InitAsync
            // runs.
            BaseUrl = baseUrl;
            _urlForGetApi = urlForGetApi;
            _authorizeAddr = authorizeAddr;
            _tokenManager = tokenManager;
            // httpRequestBase defaults to null and is passed to the helper unchanged.
            _httpRequest = new HttpRequestCommon(authorizeAddr, tokenManager, httpRequestBase);
        }

        /// <summary>
        /// Must complete before any method that looks up _apiToUrl. The timeout is handed unchanged
        /// to the HTTP helper.
        /// </summary>
        public async System.Threading.Tasks.Task InitAsync(int timeout = 15000)
        {
            await GetApiUrl(timeout);
            // Set only after the awaited download returns. If it throws, IsInited keeps its
            // previous value.
            IsInited = true;
        }

        /// <summary>
        /// Validates the arguments, then either returns an empty series without any request or
        /// fetches the bars between the two times. It follows the pattern shared by the other query
        /// methods: GET, check the HTTP status, decode a ResponseMessage envelope, then return Data
        /// or throw.
        /// </summary>
        public async Task<IQuoteBasic> GetHistoricalQuoteAsync(
            string symbol,
            int interval,
            long startTimeUtc,
            long endTimeUtc,
            int maxCount,
            int timeout = 15000)
        {
            // Equal start and end pass this check; only a start later than the end is rejected.
            if (startTimeUtc > endTimeUtc)
            {
                throw new ArgumentException("startTimeUtc should be less than endTimeUtc");
            }

            if (startTimeUtc < 0)
            {
                throw new ArgumentException("startTimeUtc should be >= 0");
            }

            // Zero is rejected as well as negative counts, despite the wording of the message.
            if (maxCount <= 0)
            {
                throw new ArgumentException("maxCount should be >= 0");
            }

            // The interval must be positive here, because the rounding check below divides by it.
            if (interval <= 0)
            {
                throw new ArgumentException("interval should be > 0");
            }

            // Only null is rejected; an empty symbol passes and is sent as an empty query value.
            if (symbol == null)
            {
                throw new ArgumentNullException("symbol cannot be null");
            }

            // Rounds the end time down to the start of its interval by integer division. With
            // interval 60, start 130 and end 170, 170/60*60 gives 120, which is below 130, so no
            // interval can begin inside the range and an empty QuoteBasic is returned without a
            // request. With end 185, the result is 180, which is not below 130, so the server is
            // queried.
            if(endTimeUtc / interval * interval < startTimeUtc)
            {
                // 如果endTime落在startTime所属的interval之前，不查询服务器，直接返回一个空的QuoteBasic
                return new QuoteBasic(symbol, interval);
            }

            // The numbers are written as plain decimal text and the symbol is inserted as given.
            var argStr = $"?Symbol={symbol}&Interval={interval}&StartTimeUtc={startTimeUtc}&EndTimeUtc={endTimeUtc}&MaxCount={maxCount}";
            var apiUrl = BaseUrl + _apiToUrl["GetHistoricalQuote"];
            var url = apiUrl + argStr;

            ResponseMessage<QuoteBasic> result = null;
            // The timeout is forwarded to the helper, which performs the actual GET.
            var response = await _httpRequest.GetAsync(url, timeout);
            // A non-2xx status throws HttpRequestException here, before the body is read.
            response.EnsureSuccessStatusCode();
            var jsonStr = await response.Content.ReadAsStringAsync();
            // The body is always an envelope carrying StatusCode, Messages and Data; the payload
            // is only in Data.
            result = JsonConvert.DeserializeObject<ResponseMessage<QuoteBasic>>(jsonStr);

            // The envelope code is judged by CheckIsSuccess, not by the HTTP status, because a 2xx
            // reply can still report an application error.
            if (CheckIsSuccess(result.StatusCode))
            {
                return result.Data;
            }
            else
            {
                // Messages can be null, in which case GetMessage supplies a generic text.
                throw new ServerErrorException(GetMessage(result.Messages));
            }
        }

        /// <param name="categoryId">商品类别，为null表示请求所有品种的数据</param>
        /// <param name="language">0=英语 1=中文</param>
        public async Task<List<Product>> GetProductMetaAsync(string categoryId = null, int language = 1, int timeout = 15000)
        {
            // A null categoryId is interpolated as an empty string, which gives
            // "CategoryId=&Language=1" with the default language. The doc comment says this means
            // all categories.
            var argStr = $"?CategoryId={categoryId}&Language={language}";
            var apiUrl = BaseUrl + _apiToUrl["GetProductMeta"];
            var url = apiUrl + argStr;

            ResponseMessage<List<Product>> result = null;
            var response = await _httpRequest.GetAsync(url, timeout);
            response.EnsureSuccessStatusCode();
            var jsonStr = await response.Content.ReadAsStringAsync();
            result = JsonConvert.DeserializeObject<ResponseMessage<List<Product>>>(jsonStr);

            if (CheckIsSuccess(result.StatusCode))
            {
                return result.Data;
            }
            else
            {
                throw new ServerErrorException(GetMessage(result.Messages));
            }
        }

        public async Task<List<NewsMetaItem>> GetNewsMetaAsync(int timeout = 15000)
        {
            // This request takes no arguments, so the table path is used without a query string.
            var apiUrl = BaseUrl + _apiToUrl["GetNewsMeta"];

            ResponseMessage<List<NewsMetaItem>> result = null;
            var response = await _httpRequest.GetAsync(apiUrl, timeout);
            response.EnsureSuccessStatusCode();
            var jsonStr = await response.Content.ReadAsStringAsync();
            result = JsonConvert.DeserializeObject<ResponseMessage<List<NewsMetaItem>>>(jsonStr);

            if (CheckIsSuccess(result.StatusCode))
            {
                return result.Data;
            }
            else
            {
                throw new ServerErrorException(GetMessage(result.Messages));
            }
        }

        /// <summary>
        /// 请求新闻最新内容
        /// </summary>
        public async Task<List<NewsBase>> GetNewsBasesAsync(
            string categoryId,
            int maxCount,
            long startTimeUtc = 0,
            long endTimeUtc = long.MaxValue,
            int timeout = 10 * 1000)
        {
            // With the defaults 0 and long.MaxValue the range spans every possible time, so only
            // categoryId and maxCount must be supplied.
            if (startTimeUtc > endTimeUtc)
            {
                throw new ArgumentException("startTimeUtc should be less than endTimeUtc");
            }

            if (startTimeUtc < 0)
            {
                throw new ArgumentException("startTimeUtc should be >= 0");
            }

            // A count of zero or less is rejected before any request is made.
            if (maxCount <= 0)
            {
                throw new ArgumentException("maxCount should be > 0");
            }

            // Unlike productId in the calendar query, a null categoryId is refused here rather
            // than sent empty.
            if (categoryId == null)
            {
                throw new ArgumentNullException("categoryId cannot be null");
            }

            // Unlike the quote query, this method does no interval rounding; the range goes to the
            // server exactly as given.
            var argStr = $"?StartTimeUtc={startTimeUtc}&EndTimeUtc={endTimeUtc}&MaxCount={maxCount}&CategoryId={categoryId}";
            var apiUrl = BaseUrl + _apiToUrl["GetNewsBases"];
            var url = apiUrl + argStr;

            ResponseMessage<List<NewsBase>> result = null;
            var response = await _httpRequest.GetAsync(url, timeout);
            response.EnsureSuccessStatusCode();
            var jsonStr = await response.Content.ReadAsStringAsync();
            result = JsonConvert.DeserializeObject<ResponseMessage<List<NewsBase>>>(jsonStr);

            if (CheckIsSuccess(result.StatusCode))
            {
                return result.Data;
            }
            else
            {
                throw new ServerErrorException(GetMessage(result.Messages));
            }
        }

        /// <summary>
        /// 请求此时间段内的日历数据及事件
        /// </summary>
        public async Task<List<CalendarDataAndEvent>> GetCalendarDataAndEventAsync(
            long startTimeUtc,
            long endTimeUtc,
            string productId = null,
            int timeout = 15000)
        {
            // This overload checks only the time range. It has no count limit, and productId may
            // be null, in which case it is sent as an empty value.
            if (startTimeUtc > endTimeUtc)
            {
                throw new ArgumentException("startTimeUtc should be less than endTimeUtc");
            }

            if (startTimeUtc < 0)
            {
                throw new ArgumentException("startTimeUtc should be >= 0");
            }

            // ProductId is always present in the query string, even if empty.
            var argStr = $"?StartTimeUtc={startTimeUtc}&EndTimeUtc={endTimeUtc}&ProductId={productId}";
            var apiUrl = BaseUrl + _apiToUrl["GetCalendarDataAndEvent"];
            var url = apiUrl + argStr;

            ResponseMessage<List<CalendarDataAndEvent>> result = null;
            var response = await _httpRequest.GetAsync(url, timeout);
            response.EnsureSuccessStatusCode();
            var jsonStr = await response.Content.ReadAsStringAsync();
            result = JsonConvert.DeserializeObject<ResponseMessage<List<CalendarDataAndEvent>>>(jsonStr);

            if (CheckIsSuccess(result.StatusCode))
            {
                return result.Data;
            }
            else
            {
                throw new ServerErrorException(GetMessage(result.Messages));
            }
        }

        /// <summary>
        /// 请求一天的日历数据和事件
        /// </summary>
        public async Task<List<CalendarDataAndEvent>> GetCalendarDataAndEventAsync(
            int year,
            int month,
            int day,
            string productId = null,
            int timeout = 15000)
        {
            // The DateTime constructor throws ArgumentOutOfRangeException for an impossible day,
            // for example day 31 in a 30-day month. The value has Kind Unspecified.
            DateTime startTime = new DateTime(year: year, month: month, day: day);
            // ToUniversalTime treats an Unspecified value as local time, so the day boundary is
            // local midnight. At UTC+8, that midnight becomes 16:00 UTC on the previous day.
            startTime = startTime.ToUniversalTime();
            // The end is the next local midnight, converted through the same helper and reduced by
            // one. The range therefore includes the whole day and stops just before the following
            // day, assuming the call returns a whole-unit timestamp. AddDays(1) on the UTC value
            // always adds exactly 24 hours.
            var result = await GetCalendarDataAndEventAsync(
                    Extension.GetUnixTimeFromUTC(startTime),
                    Extension.GetUnixTimeFromUTC(startTime.AddDays(1)) - 1,
                    productId,
                    timeout);
            // Validation, URL building and error handling are all done by the range overload.
            return result;
        }

        /// <summary>
        /// 请求日历序列的descriptions
        /// </summary>
        public async Task<CalandarMetaData> GetCalendarMetaAsync(int timeout = 15000)
        {
            // Takes no arguments; the calendar descriptions come back as one CalandarMetaData
            // object.
            var apiUrl = BaseUrl + _apiToUrl["GetCalendarMeta"];

            ResponseMessage<CalandarMetaData> result = null;
            var response = await _httpRequest.GetAsync(apiUrl, timeout);
            response.EnsureSuccessStatusCode();
            var jsonStr = await response.Content.ReadAsStringAsync();
            result = JsonConvert.DeserializeObject<ResponseMessage<CalandarMetaData>>(jsonStr);

            if (CheckIsSuccess(result.StatusCode))
            {
                return result.Data;
            }
            else
            {
                throw new ServerErrorException(GetMessage(result.Messages));
            }
        }

        /// <summary>
        /// Fills _apiToUrl, the table that all table-based methods rely on. Unlike the other
        /// methods, it never reads the envelope StatusCode: it takes Data directly.
        /// </summary>
        private async Task GetApiUrl(int timeout)
        {
            // The route-table path is relative to BaseUrl, like the paths stored in the table
            // itself.
            var url = BaseUrl + _urlForGetApi;
            var response = await _httpRequest.GetAsync(url, timeout);
            // An HTTP failure throws here and leaves any earlier table in place.
            response.EnsureSuccessStatusCode();
            var jsonStr = await response.Content.ReadAsStringAsync();
            // Replaces the whole table at once, so a second InitAsync reloads every route. If the
            // envelope has no Data, the table becomes null.
            _apiToUrl = JsonConvert.DeserializeObject<ResponseMessage<Dictionary<string, string>>>(jsonStr).Data;
        }

        /// <summary>
        /// 导航栏的参数
        /// </summary>
        public async Task<NaviMeta> GetNavigationMetaAsync(int timeout = 15000)
        {
            // Takes no arguments; the navigation-bar settings are decoded as a single NaviMeta.
            var apiUrl = BaseUrl + _apiToUrl["GetNavigationMeta"];

            ResponseMessage<NaviMeta> result = null;
            var response = await _httpRequest.GetAsync(apiUrl, timeout);
            response.EnsureSuccessStatusCode();
            var jsonStr = await response.Content.ReadAsStringAsync();
            result = JsonConvert.DeserializeObject<ResponseMessage<NaviMeta>>(jsonStr);

            if (CheckIsSuccess(result.StatusCode))
            {
                return result.Data;
            }
            else
            {
                throw new ServerErrorException(GetMessage(result.Messages));
            }
        }

        /// <summary>
        /// 导航栏页面的广告
        /// </summary>
        public async Task<List<Banner>> GetNavigationBannerAsync(int timeout = 15000)
        {
            // Takes no arguments; the navigation-page advertisements are returned as a list of
            // Banner.
            var apiUrl = BaseUrl + _apiToUrl["GetNavigationBanner"];

            ResponseMessage<List<Banner>> result = null;
            var response = await _httpRequest.GetAsync(apiUrl, timeout);
            response.EnsureSuccessStatusCode();
            var jsonStr = await response.Content.ReadAsStringAsync();
            result = JsonConvert.DeserializeObject<ResponseMessage<List<Banner>>>(jsonStr);

            if (CheckIsSuccess(result.StatusCode))
            {
                return result.Data;
            }
            else
            {
                throw new ServerErrorException(GetMessage(result.Messages));
            }
        }

        /// <summary>
        /// 检查应用程序是否有更新
        /// </summary>
        /// <param name="version">要检查的应用程序的版本，此版本应当是服务器已发布的，包括预发布的</param>
        /// <param name="platform">平台，android，IOS，WindowsPhone</param>
        /// <returns>服务器上最新的版本信息</returns>
        public async Task<AppUpdateInfo> CheckVersionUpdateAsync(string version, string platform, int timeout = 15000)
        {
            // The version and platform strings are sent as given. This method performs no null or
            // empty check on them.
            var argStr = $"?Version={version}&Platform={platform}";
            // The table key is "CheckUpdate", not the method name, so a change to this entry has
            // to match the server's table.
            var apiUrl = BaseUrl + _apiToUrl["CheckUpdate"];
            var url = apiUrl + argStr;

            ResponseMessage<AppUpdateInfo> result = null;
            var response = await _httpRequest.GetAsync(url, timeout);
            response.EnsureSuccessStatusCode();
            var jsonStr = await response.Content.ReadAsStringAsync();
            result = JsonConvert.DeserializeObject<ResponseMessage<AppUpdateInfo>>(jsonStr);

            if (CheckIsSuccess(result.StatusCode))
            {
                return result.Data;
            }
            else
            {
                throw new ServerErrorException(GetMessage(result.Messages));
            }
        }

        /// <summary>
        /// 请求日历新闻(超高影响力数据)
        /// </summary>
        public async Task<List<CalendarDataAndEvent>> GetCalendarReserveOrderAsync(
            string categoryId,
            int maxCount,
            long startTimeUtc = 0,
            long endTimeUtc = long.MaxValue,
            int timeout = 10 * 1000)
        {
            // Same checks and query layout as GetNewsBasesAsync. Only the table key and the result
            // type, a list of CalendarDataAndEvent, differ.
            if (startTimeUtc > endTimeUtc)
            {
                throw new ArgumentException("startTimeUtc should be less than endTimeUtc");
            }

            if (startTimeUtc < 0)
            {
                throw new ArgumentException("startTimeUtc should be >= 0");
            }

            if (maxCount <= 0)
            {
                throw new ArgumentException("maxCount should be > 0");
            }

            if (categoryId == null)
            {
                throw new ArgumentNullException("categoryId cannot be null");
            }

            var argStr = $"?StartTimeUtc={startTimeUtc}&EndTimeUtc={endTimeUtc}&MaxCount={maxCount}&CategoryId={categoryId}";
            // Looks up the "GetCalendarReserveOrder" route, which differs from the latest-data
            // variant below only in its key.
            var apiUrl = BaseUrl + _apiToUrl["GetCalendarReserveOrder"];
            var url = apiUrl + argStr;

            ResponseMessage<List<CalendarDataAndEvent>> result = null;
            var response = await _httpRequest.GetAsync(url, timeout);
            response.EnsureSuccessStatusCode();
            var jsonStr = await response.Content.ReadAsStringAsync();
            result = JsonConvert.DeserializeObject<ResponseMessage<List<CalendarDataAndEvent>>>(jsonStr);

            if (CheckIsSuccess(result.StatusCode))
            {
                return result.Data;
            }
            else
            {
                throw new ServerErrorException(GetMessage(result.Messages));
            }
        }

        /// <summary>
        /// 请求最新的超高影响力的日历数据
        /// </summary>
        public async Task<List<CalendarDataAndEvent>> GetLatestCalendarDataReserveOrderAsync(
            string categoryId,
            int maxCount,
            long startTimeUtc = 0,
            long endTimeUtc = long.MaxValue,
            int timeout = 10 * 1000)
        {
            // Same validation as the other category queries: start not after end, start not
            // negative, a positive count and a non-null category.
            if (startTimeUtc > endTimeUtc)
            {
                throw new ArgumentException("startTimeUtc should be less than endTimeUtc");
            }

            if (startTimeUtc < 0)
            {
                throw new ArgumentException("startTimeUtc should be >= 0");
            }

            if (maxCount <= 0)
            {
                throw new ArgumentException("maxCount should be > 0");
            }

            if (categoryId == null)
            {
                throw new ArgumentNullException("categoryId cannot be null");
            }

            var argStr = $"?StartTimeUtc={startTimeUtc}&EndTimeUtc={endTimeUtc}&MaxCount={maxCount}&CategoryId={categoryId}";
            // The key "GetLatestCalendarDataReserveOrder" selects the latest-data endpoint; the
            // query string matches GetCalendarReserveOrderAsync exactly.
            var apiUrl = BaseUrl + _apiToUrl["GetLatestCalendarDataReserveOrder"];
            var url = apiUrl + argStr;

            ResponseMessage<List<CalendarDataAndEvent>> result = null;
            var response = await _httpRequest.GetAsync(url, timeout);
            response.EnsureSuccessStatusCode();
            var jsonStr = await response.Content.ReadAsStringAsync();
            result = JsonConvert.DeserializeObject<ResponseMessage<List<CalendarDataAndEvent>>>(jsonStr);

            if (CheckIsSuccess(result.StatusCode))
            {
                return result.Data;
            }
            else
            {
                throw new ServerErrorException(GetMessage(result.Messages));
            }
        }

        /// <summary>
        /// 获取审核状态
        /// </summary>
        /// <param name="market">市场【ios平台：appstore，googlemarket】</param>
        public async Task<uint> GetReviewStatusAsync(string platform, string version, string market, int timeout = 15000)
        {
            // All three values must be non-empty; one ArgumentException covers any of them.
            if (string.IsNullOrEmpty(platform) || string.IsNullOrEmpty(version) || string.IsNullOrEmpty(market))
            {
                throw new ArgumentException("platform or version or market is null or empty");
            }

            var argStr = $"?Platform={platform}&Version={version}&Market={market}";
            var apiUrl = BaseUrl + _apiToUrl["GetReviewStatus"];
            var url = apiUrl + argStr;

            ResponseMessage<uint> result = null;
            var response = await _httpRequest.GetAsync(url, timeout);
            response.EnsureSuccessStatusCode();
            var jsonStr = await response.Content.ReadAsStringAsync();
            // Data is decoded as an unsigned number, so the server's review status is returned as
            // a raw code.
            result = JsonConvert.DeserializeObject<ResponseMessage<uint>>(jsonStr);

            if (CheckIsSuccess(result.StatusCode))
            {
                return result.Data;
            }
            else
            {
                throw new ServerErrorException(GetMessage(result.Messages));
            }
        }

        /// <summary>
        /// 检查服务器返回的返回码是否请求成功
        /// </summary>
        private bool CheckIsSuccess(int code)
        {
            // Accepts envelope codes 10001 through 19999 inclusive. For example, 10001 and 19999
            // succeed, while 10000, 20000 and 200 all fail.
            return code >= 10001 && code <= 19999;
        }

        private string GetMessage(List<string> msgs)
        {
            // A missing message list still yields a readable exception text: a fixed generic
            // server-error message.
            if (msgs == null)
            {
                return "服务器错误";
            }

            var sb = new StringBuilder();
            // Joins the messages with a line break between each pair and none after the last.
            // ["a", "b"] becomes "a", newline, "b"; an empty list yields an empty string.
            for(int i = 0; i < msgs.Count; i++)
            {
                var str = msgs[i];
                sb.Append(str);
                if (i < msgs.Count - 1)
                {
                    sb.AppendLine();
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 通过手机号码注册账号
        /// </summary>
        public async Task RegisterByPhoneNumberAsync(string phoneNumber, string password, string verificationCode, int timeout = 15000)
        {
            // All three values must be non-empty before anything is sent.
            if (string.IsNullOrEmpty(phoneNumber)
                || string.IsNullOrEmpty(password)
                || string.IsNullOrEmpty(verificationCode))
            {
                throw new ArgumentException("phoneNumber or password or VerificationCode is null or empty");
            }

            // The property names in this anonymous object become the JSON field names the server
            // receives.
            var jSonStr = JsonConvert.SerializeObject(new { PhoneNumber = phoneNumber, Password = password, VerificationCode = verificationCode });
            var apiUrl = BaseUrl + _apiToUrl["RegisterByPhoneNumber"];
            ResponseMessage<object> result = null;
            // Sent as a POST with a JSON string body through the helper, unlike the form-encoded
            // login request.
            var response = await _httpRequest.PostAsync(apiUrl, jSonStr, timeout);
            response.EnsureSuccessStatusCode();
            var jsonResult = await response.Content.ReadAsStringAsync();
            result = JsonConvert.DeserializeObject<ResponseMessage<object>>(jsonResult);

            // There is no Data to return. Success is reaching the end without an exception;
            // failure throws with the server's messages.
            if (!CheckIsSuccess(result.StatusCode))
            {
                throw new ServerErrorException(GetMessage(result.Messages));
            }
        }

        /// <summary>
        /// 通过手机号码登录
        /// </summary>
        public async Task LoginByPhoneNumberAsync(string phoneNumber, string password, int timeout = 15000)
        {
            // Both values must be non-empty; one ArgumentException covers either.
            if (string.IsNullOrEmpty(phoneNumber)
                || string.IsNullOrEmpty(password))
            {
                throw new ArgumentException("phoneNumber or password is null or empty");
            }

            // Form fields for an OAuth2 password grant: the phone number goes in as the username,
            // and the scope is fixed.
            var contents = new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string, string>("grant_type", "password"),
                new KeyValuePair<string, string>("username", phoneNumber),
                new KeyValuePair<string, string>("password", password),
                new KeyValuePair<string, string>("scope", "Login:PhoneNumber"),
            };
            // Uses the full authorize address rather than the route table, so login works even
            // before InitAsync.
            var apiUrl = this._authorizeAddr;
            var response = await _httpRequest.PostFormAsync(apiUrl, contents, timeout);
            // 登录失败时ResourceOwnerPassword返回bad request，跳转到下面解析
            if (response.StatusCode == System.Net.HttpStatusCode.BadRequest)
            {
                // On a rejected login, the body is read for the error fields before the status
                // check below can throw.
                var jsonResult = await response.Content.ReadAsStringAsync();
                var obj = JsonConvert.DeserializeAnonymousType(jsonResult,
                    new { error = "", error_description = "" });

                // DeserializeAnonymousType returns null for an empty body. In that case the
                // generic message is thrown instead of error_description.
                if (obj != null)
                {
                    throw new ServerErrorException(obj.error_description);
                }

                throw new ServerErrorException("服务器错误");
            }
            // Any other non-2xx status throws HttpRequestException here.
            response.EnsureSuccessStatusCode();
            var jsonToken = await response.Content.ReadAsStringAsync();
            // On success, the body is the token itself, not a ResponseMessage envelope.
            var token = JsonConvert.DeserializeObject<Token>(jsonToken);
            // The token is stored first and then LoadToken is called. This is the same token
            // manager that the helper received in the constructor.
            await _tokenManager.SetToken(token);
            await _httpRequest.LoadToken();
        }

        /// <summary>
        /// 通过手机号码重置用户帐号的密码
        /// </summary>
        public async Task ResetPasswordByPhoneNumberAsync(string phoneNumber, string newPassword, int timeout = 15000)
        {
            // Both values must be non-empty; the new password is sent in the JSON body.
            if (string.IsNullOrEmpty(phoneNumber)
                || string.IsNullOrEmpty(newPassword))
            {
                throw new ArgumentException("phoneNumber or newPassword is null or empty");
            }

            // The field is called NewPassword, and no verification code is sent with this request.
            var jSonStr = JsonConvert.SerializeObject(new { PhoneNumber = phoneNumber, NewPassword = newPassword });
            var apiUrl = BaseUrl + _apiToUrl["ResetPasswordByPhoneNumber"];
            ResponseMessage<object> result = null;
            var response = await _httpRequest.PostAsync(apiUrl, jSonStr, timeout);
            response.EnsureSuccessStatusCode();
            var jsonResult = await response.Content.ReadAsStringAsync();
            result = JsonConvert.DeserializeObject<ResponseMessage<object>>(jsonResult);

            if (!CheckIsSuccess(result.StatusCode))
            {
                throw new ServerErrorException(GetMessage(result.Messages));
            }
        }

        /// <summary>
        /// 提交开户信息
        /// </summary>
        /// <param name="name">姓名</param>
        /// <param name="exchanges">交易所</param>
        /// <param name="contactMe">是否联系我</param>
        public async Task CommitOpenAccountInfoAsync(string name, List<string> exchanges, bool contactMe, int timeout = 15000)
        {
            // Only null is rejected: an empty name or an empty exchange list is sent as is.
            if(name == null || exchanges == null)
            {
                throw new ArgumentNullException("name or exchanges");
            }
            // The exchanges list is serialized as a JSON array under Exchanges.
            var jSonStr = JsonConvert.SerializeObject(new { ContactMe = contactMe, Exchanges = exchanges, Name = name });
            var apiUrl = BaseUrl + _apiToUrl["CommitOpenAccountInfo"];
            ResponseMessage<object> result = null;
            var response = await _httpRequest.PostAsync(apiUrl, jSonStr, timeout);
            response.EnsureSuccessStatusCode();
            var jsonResult = await response.Content.ReadAsStringAsync();
            result = JsonConvert.DeserializeObject<ResponseMessage<object>>(jsonResult);

            if (!CheckIsSuccess(result.StatusCode))
            {
                throw new ServerErrorException(GetMessage(result.Messages));
            }
        }

        /// <summary>
        /// 获取开户信息自动填充
        /// </summary>
        public async Task<OpenAccountInfo> GetOpenAccountInfoAsync(int timeout = 15000)
        {
            // A GET without arguments whose Data pre-fills the account-opening form.
            var apiUrl = BaseUrl + _apiToUrl["GetOpenAccountInfo"];
            ResponseMessage<OpenAccountInfo> result = null;
            var response = await _httpRequest.GetAsync(apiUrl,timeout);
            response.EnsureSuccessStatusCode();
            var jsonResult = await response.Content.ReadAsStringAsync();
            result = JsonConvert.DeserializeObject<ResponseMessage<OpenAccountInfo>>(jsonResult);

            if (CheckIsSuccess(result.StatusCode))
            {
                return result.Data;
            }
            else
            {
                throw new ServerErrorException(GetMessage(result.Messages));
            }
        }

        /// <summary>
        /// 获取用户的信息
        /// </summary>
        public async Task<UserProfile> GetUserProfileAsync(int timeout = 15000)
        {
            // A GET without arguments. Any user-specific data depends on what the helper attaches
            // to the request.
            var apiUrl = BaseUrl + _apiToUrl["GetUserProfile"];

            ResponseMessage<UserProfile> result = null;
            var response = await _httpRequest.GetAsync(apiUrl,timeout);
            response.EnsureSuccessStatusCode();
            var jsonResult = await response.Content.ReadAsStringAsync();
            result = JsonConvert.DeserializeObject<ResponseMessage<UserProfile>>(jsonResult);

            if (CheckIsSuccess(result.StatusCode))
            {
                return result.Data;
            }
            else
            {
                throw new ServerErrorException(GetMessage(result.Messages));
            }
        }

        /// <summary>
        /// 请求为用户注册发送验证码
        /// </summary>
        public async Task RequestVerificationCodeForRegisterAsync(string phoneNumber, int timeout = 15000)
        {
            // Only null is rejected; an empty phone number is still sent.
            if(phoneNumber == null)
            {
                throw new ArgumentNullException(nameof(phoneNumber));
            }

            // The body is a bare JSON string literal, not an object. For example, 12345 is sent as
            // "12345" with the quotes.
            var jSonStr = JsonConvert.SerializeObject(phoneNumber);
            var apiUrl = BaseUrl + _apiToUrl["RequestVerificationCodeForRegister"];
            ResponseMessage<object> result = null;
            var response = await _httpRequest.PostAsync(apiUrl, jSonStr, timeout);
            response.EnsureSuccessStatusCode();
            var jsonResult = await response.Content.ReadAsStringAsync();
            result = JsonConvert.DeserializeObject<ResponseMessage<object>>(jsonResult);

            if (!CheckIsSuccess(result.StatusCode))
            {
                throw new ServerErrorException(GetMessage(result.Messages));
            }
        }

        /// <summary>
        /// 请求重置密码发送验证码
        /// </summary>
        public async Task RequestVerificationCodeForResetPasswordAsync(string phoneNumber, int timeout = 15000)
        {
            if (phoneNumber == null)
            {
                throw new ArgumentNullException(nameof(phoneNumber));
            }

            // Same bare-string body as the register variant; only the table key differs.
            var jSonStr = JsonConvert.SerializeObject(phoneNumber);
            var apiUrl = BaseUrl + _apiToUrl["RequestVerificationCodeForResetPassword"];
            ResponseMessage<object> result = null;
            var response = await _httpRequest.PostAsync(apiUrl, jSonStr, timeout);
            response.EnsureSuccessStatusCode();
            var jsonResult = await response.Content.ReadAsStringAsync();
            result = JsonConvert.DeserializeObject<ResponseMessage<object>>(jsonResult);

            if (!CheckIsSuccess(result.StatusCode))
            {
                throw new ServerErrorException(GetMessage(result.Messages));
            }
        }

        /// <summary>
        /// 获取交易所列表
        /// </summary>
        public async Task<List<string>> GetExchangesAsync(int timeout = 15000)
        {
            // The exchange names come back as plain strings, the same kind of values
            // CommitOpenAccountInfoAsync expects in its list.
            var apiUrl = BaseUrl + _apiToUrl["GetExchanges"];

            ResponseMessage<List<string>> result = null;
            var response = await _httpRequest.GetAsync(apiUrl,timeout);
            response.EnsureSuccessStatusCode();
            var jsonResult = await response.Content.ReadAsStringAsync();
            result = JsonConvert.DeserializeObject<ResponseMessage<List<string>>>(jsonResult);

            if (CheckIsSuccess(result.StatusCode))
            {
                return result.Data;
            }
            else
            {
                throw new ServerErrorException(GetMessage(result.Messages));
            }
        }

        /// <summary>
        /// 验证验证码是否正确
        /// </summary>
        public async Task<bool> ValidateVerificationCodeForResetPasswordAsync(string phoneNumber, string code, int timeout = 15000)
        {
            // Both the phone number and the code must be non-empty.
            if (string.IsNullOrEmpty(phoneNumber)
                || string.IsNullOrEmpty(code))
            {
                throw new ArgumentException("phoneNumber or code is null or empty");
            }
            // PhoneNumber and Code are sent together as one JSON object.
            var jSonStr = JsonConvert.SerializeObject(new
            {
                PhoneNumber = phoneNumber,
                Code = code
            });
            var apiUrl = BaseUrl + _apiToUrl["ValidateVerificationCodeForResetPassword"];
            ResponseMessage<bool> result = null;
            var response = await _httpRequest.PostAsync(apiUrl, jSonStr, timeout);
            response.EnsureSuccessStatusCode();
            var jsonResult = await response.Content.ReadAsStringAsync();
            result = JsonConvert.DeserializeObject<ResponseMessage<bool>>(jsonResult);

            if (!CheckIsSuccess(result.StatusCode))
            {
                throw new ServerErrorException(GetMessage(result.Messages));
            }
            // Returned only after the envelope code passes. false means the server accepted the
            // request but judged the code wrong; an envelope failure throws instead.
            return result.Data;
        }

        public async Task LogoutAsync()
        {
            // Clears the stored token locally and then unloads it from the helper. This method
            // makes no network request.
            await _tokenManager.SetToken(null);
            await _httpRequest.UnloadToken();
        }

        public async Task UpdateNickNameAsync(string nickName, int timeout = 15000)
        {
            // An empty nick name is rejected as well as null.
            if(string.IsNullOrEmpty(nickName))
            {
                throw new ArgumentException("nickName cannot be null");
            }
            // The nick name is sent as a bare JSON string, like the phone number in the
            // verification-code requests.
            var jSonStr = JsonConvert.SerializeObject(nickName);
            var apiUrl = BaseUrl + _apiToUrl["UpdateNickName"];
            ResponseMessage<object> result = null;
            var response = await _httpRequest.PostAsync(apiUrl, jSonStr, timeout);
            response.EnsureSuccessStatusCode();
            var jsonResult = await response.Content.ReadAsStringAsync();
            result = JsonConvert.DeserializeObject<ResponseMessage<object>>(jsonResult);

            if (!CheckIsSuccess(result.StatusCode))
            {
                throw new ServerErrorException(GetMessage(result.Messages));
            }
        }

        public async Task UpdateUserGenderAsync(Gender gender = Gender.Unknown, int timeout = 15000)
        {
            // Only the enum value is serialized, with no surrounding object. If no argument is
            // given, Gender.Unknown is sent.
            var jSonStr = JsonConvert.SerializeObject(gender);
            var apiUrl = BaseUrl + _apiToUrl["UpdateGender"];
            ResponseMessage<object> result = null;
            var response = await _httpRequest.PostAsync(apiUrl, jSonStr, timeout);
            response.EnsureSuccessStatusCode();
            var jsonResult = await response.Content.ReadAsStringAsync();
            result = JsonConvert.DeserializeObject<ResponseMessage<object>>(jsonResult);

            if (!CheckIsSuccess(result.StatusCode))
            {
                throw new ServerErrorException(GetMessage(result.Messages));
            }
        }

        public async Task UpdateUserAvatarJPGAsync(System.IO.Stream avatarStream, int timeout = 15000)
        {
            // Reading Length requires a stream that supports it. A zero-length stream is refused
            // before anything is read.
            if(avatarStream == null || avatarStream.Length == 0)
            {
                throw new ArgumentException("avatarStream cannot be empty");
            }

            // The buffer is sized to the stream's full Length. The bytes read are Base64-encoded
            // and sent as one JSON string.
            byte[] buf = new byte[avatarStream.Length];
            avatarStream.Read(buf, 0, buf.Length);
            string base64Str = Convert.ToBase64String(buf);

            var jSonStr = JsonConvert.SerializeObject(base64Str);
            var apiUrl = BaseUrl + _apiToUrl["UpdateAvatar"];
            ResponseMessage<object> result = null;
            var response = await _httpRequest.PostAsync(apiUrl, jSonStr, timeout);
            response.EnsureSuccessStatusCode();
            var jsonResult = await response.Content.ReadAsStringAsync();
            result = JsonConvert.DeserializeObject<ResponseMessage<object>>(jsonResult);

            if (!CheckIsSuccess(result.StatusCode))
            {
                throw new ServerErrorException(GetMessage(result.Messages));
            }
        }

        public async Task CommitFeedbackAsync(string content, string contactInfo, int timeout = 15000)
        {
            // No argument checks: a null content or contact is serialized as JSON null.
            var jSonStr = JsonConvert.SerializeObject(new { Content = content, ContactInfo = contactInfo });
            var apiUrl = BaseUrl + _apiToUrl["CommitFeedback"];
            ResponseMessage<object> result = null;
            var response = await _httpRequest.PostAsync(apiUrl, jSonStr, timeout);
            response.EnsureSuccessStatusCode();
            var jsonResult = await response.Content.ReadAsStringAsync();
            result = JsonConvert.DeserializeObject<ResponseMessage<object>>(jsonResult);

            if (!CheckIsSuccess(result.StatusCode))
            {
                throw new ServerErrorException(GetMessage(result.Messages));
            }
        }

        /// <summary>
        /// 检查token是否有效， 自动刷新用户登录
        /// </summary>
        public async Task<bool> CheckUserLoginAndValidateaAsycn(int timeout = 15000)
        {
            // Returns false at once when no token is stored, without any network call.
            var token = await _tokenManager.GetToken();

            if(token == null)
            {
                return false;
            }

            var now = DateTime.UtcNow;
            // If the current UTC time is still before the token's Expires value, the token counts
            // as valid and no request is sent.
            if (now.CompareTo(token.Expires) < 0)
            {
                return true;
            }

            // An expired token triggers an OAuth2 refresh-token grant that sends the stored
            // refresh token.
            var contents = new List<KeyValuePair<string, string>>()
            {
                    new KeyValuePair<string, string>("grant_type", "refresh_token"),
                    new KeyValuePair<string, string>("refresh_token", token.RefreshToken)
            };

            var response = await _httpRequest.PostFormAsync(_authorizeAddr, contents,timeout);
            // 验证失败时ResourceOwnerPassword返回bad request，登录
            if (response.StatusCode == System.Net.HttpStatusCode.BadRequest)
            {
                // A rejected refresh returns false and leaves the stored token unchanged; the
                // caller has to log in again.
                return false;
            }

            // Statuses other than BadRequest and 2xx throw here instead of returning false.
            response.EnsureSuccessStatusCode();
            var jsonToken = await response.Content.ReadAsStringAsync();
            token = JsonConvert.DeserializeObject<Token>(jsonToken);

            // The refreshed token replaces the stored one and is then loaded into the helper, in
            // the same order as after a login.
            await _tokenManager.SetToken(token);
            await _httpRequest.LoadToken();
            return true;
        }
    }
}
