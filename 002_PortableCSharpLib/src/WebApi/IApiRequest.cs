/*
 * Contract for an asynchronous client of a web API rooted at BaseUrl. It covers historical quotes,
 * calendar data and events, product, news, calendar and navigation metadata, banners, version and
 * review checks, phone-number account flows, account opening, user profile updates and feedback.
 * InitAsync and IsInited expose an initialization step. Most methods take a timeout that defaults
 * to 15000; the news and reserve-order lists default to 10000, and LogoutAsync takes none.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Obneria.TraderMobilePortableDataType;
using PortableTechnicalAnalysis;
using NewsAndCalendar.DataType;
using NewsAndCalendarCapture.DataType;

namespace PortableCSharpLib.WebApi
{
    public interface IApiRequest
    {
        #region Property

        string BaseUrl { get; }

        #endregion

        Task InitAsync(int timeout = 15000);

        bool IsInited { get; }

        /// <summary>
        /// Times are passed as long UTC values, with interval and maxCount as plain integers.
        /// </summary>
        Task<IQuoteBasic> GetHistoricalQuoteAsync(string symbol, int interval, long startTimeUtc, long endTimeUtc, int maxCount, int timeout = 15000);

        /// <summary>
        /// The two overloads pick calendar entries either by a UTC time range or by a year, month
        /// and day; productId is optional in both.
        /// </summary>
        Task<List<CalendarDataAndEvent>> GetCalendarDataAndEventAsync(long startTimeUtc, long endTimeUtc, string productId = null, int timeout = 15000);

        Task<List<CalendarDataAndEvent>> GetCalendarDataAndEventAsync(int year, int month, int day, string productId = null, int timeout = 15000);

        Task<List<Product>> GetProductMetaAsync(string categoryId = null, int language = 1, int timeout = 15000);

        Task<List<NewsMetaItem>> GetNewsMetaAsync(int timeout = 15000);

        /// <summary>
        /// By default the time range runs from 0 to long.MaxValue, the whole non-negative range of
        /// long.
        /// </summary>
        Task<List<NewsBase>> GetNewsBasesAsync(string categoryId, int maxCount, long startTimeUtc = 0, long endTimeUtc = long.MaxValue, int timeout = 10000);

        Task<CalandarMetaData> GetCalendarMetaAsync(int timeout = 15000);

        Task<NaviMeta> GetNavigationMetaAsync(int timeout = 15000);

        Task<List<Banner>> GetNavigationBannerAsync(int timeout = 15000);

        Task<AppUpdateInfo> CheckVersionUpdateAsync(string version, string platform, int timeout = 15000);

        /// <summary>
        /// Same category, count and default time range parameters as GetNewsBasesAsync, returning
        /// calendar entries.
        /// </summary>
        Task<List<CalendarDataAndEvent>> GetCalendarReserveOrderAsync(string categoryId, int maxCount, long startTimeUtc = 0, long endTimeUtc = long.MaxValue,
                                                                           int timeout = 10000);

        Task<List<CalendarDataAndEvent>> GetLatestCalendarDataReserveOrderAsync(string categoryId, int maxCount, long startTimeUtc = 0, long endTimeUtc = long.MaxValue, 
                                                                                    int timeout = 10000);

        /// <summary>
        /// Returns the review status as an unsigned number for the given platform, version and
        /// market.
        /// </summary>
        Task<uint> GetReviewStatusAsync(string platform, string version, string market, int timeout = 15000);

        Task RegisterByPhoneNumberAsync(string phoneNumber, string password, string verifyCode, int timeout = 15000);

        Task LoginByPhoneNumberAsync(string phoneNumber, string password, int timeout = 15000);

        Task LogoutAsync();

        Task ResetPasswordByPhoneNumberAsync(string phoneNumber, string newPassword, int timeout = 15000);

        /// <summary>
        /// Of the verification-code calls, only this one returns a result, as a bool.
        /// </summary>
        Task<bool> ValidateVerificationCodeForResetPasswordAsync(string phoneNumber, string code, int timeout = 15000);

        Task RequestVerificationCodeForRegisterAsync(string phoneNumber, int timeout = 15000);

        Task RequestVerificationCodeForResetPasswordAsync(string phoneNumber, int timeout = 15000);

        Task CommitOpenAccountInfoAsync(string name, List<string> exchanges, bool contactMe, int timeout = 15000);

        Task<OpenAccountInfo> GetOpenAccountInfoAsync(int timeout = 15000);

        Task<List<string>> GetExchangesAsync(int timeout = 15000);

        Task<UserProfile> GetUserProfileAsync(int timeout = 15000);

        Task UpdateNickNameAsync(string nickName, int timeout = 15000);

        Task UpdateUserGenderAsync(Gender gender, int timeout = 15000);

        /// <summary>
        /// The avatar arrives as a Stream rather than a file path or byte array.
        /// </summary>
        Task UpdateUserAvatarJPGAsync(Stream avatarStream, int timeout = 15000);

        Task CommitFeedbackAsync(string content, string contactInfo, int timeout = 15000);

        Task<bool> CheckUserLoginAndValidateaAsycn(int timeout = 15000);
    }
}
