/*
 * Declares callback signatures for data refreshes, symbol and self-select list changes, news and
 * calendar loading results, and account and profile operations. Loading callbacks report a bool
 * success flag, and most failure callbacks carry only a message string. The class holds no state
 * and only groups nested delegate types.
 */
using NewsAndCalendar.DataType;

namespace TraderMobilePortableLib.DataType
{
    public class EventHandlers
    {
        /// <summary>
        /// Carries only the sender, so a handler has to read any new data from that sender itself.
        /// </summary>
        public delegate void DataUpdatedEventHandler(object sender);

        /// <summary>
        /// Pairs a property name with its new value; NaviViewModel raises it with "NaviData" and
        /// the freshly built set, so handlers can branch on the name.
        /// </summary>
        public delegate void PropertyChangedEventHandler(string propName, object value);

        /// <summary>
        /// isSuccess is false when loading the news meta did not complete.
        /// </summary>
        public delegate void NewsMetaInitFinishedEventHandler(bool isSuccess);

        /// <summary>
        /// isSuccess is false when the initial news item load did not complete.
        /// </summary>
        public delegate void NewsBasesInitFinishedEventHandler(bool isSuccess);

        /// <summary>
        /// Hands the received calendar meta to handlers together with its sender.
        /// </summary>
        public delegate void CalendarMetaDataReceivedEventHandler(object sender, CalandarMetaData data);

        /// <summary>
        /// Identifies a move within one category by its source and target symbols.
        /// </summary>
        public delegate void SymbolMovedEventHandler(object sender, string category, string srcSymbol, string targetSymbol);
        /// <summary>
        /// Names only the category, so handlers cannot tell which symbols changed.
        /// </summary>
        public delegate void SymbolChangedEventHandler(object sender, string category);
        /// <summary>
        /// Names the category and the single symbol that was added to it.
        /// </summary>
        public delegate void SymbolAddedEventHandler(object sender, string category, string symbol);
        /// <summary>
        /// Names the category and the single symbol that was removed from it.
        /// </summary>
        public delegate void SymbolRemovedEventHandler(object sender, string category, string symbol);

        /// <summary>
        /// Carries only the sender; no detail of the self-select change is passed.
        /// </summary>
        public delegate void SelfSelectChangedEventHandler(object sender);
        /// <summary>
        /// Names the category that was added.
        /// </summary>
        public delegate void SelfSelectAddedEventHandler(object sender, string category);
        /// <summary>
        /// Names the category that was removed.
        /// </summary>
        public delegate void SelfSelectRemovedEventHandler(object sender, string category);

        /// <summary>
        /// isSuccess reports whether the refresh of news items completed.
        /// </summary>
        public delegate void NewsBasesRefreshFinishedEventHandler(bool isSuccess);

        /// <summary>
        /// hasMore tells handlers whether another page may be requested after this load.
        /// </summary>
        public delegate void NewsBasesLoadMoreFinishedEventHandler(bool isSuccess, bool hasMore);


        /// <summary>
        /// msg carries the failure text for display or logging.
        /// </summary>
        public delegate void GetExchangesFailedEventHandler(string msg);

        #region User related
        /// <summary>
        /// 获取开户信息成功
        /// </summary>
        public delegate void GetOpenAccountInfoSuccessEventHandler();

        /// <summary>
        /// 获取开户信息失败
        /// </summary>
        /// <param name="msg"></param>
        public delegate void GetOpenAccountInfoFailedEventHandler(string msg);

        /// <summary>
        /// 提交开户成功
        /// </summary>
        public delegate void CommitOpenAccountInfoSuccessEventHandler();

        /// <summary>
        /// 提交开户失败
        /// </summary>
        /// <param name="msg"></param>
        public delegate void CommitOpenAccountInfoFailedEventHandler(string msg);

        /// <summary>
        /// 获取验证信息
        /// </summary>
        public delegate void RequestVerificationSuccessEventHandler();

        /// <summary>
        /// 获取登录验证信息失败
        /// </summary>
        /// <param name="msg"></param>
        public delegate void RequestVerificationFailedEventHandler(string msg);

        /// <summary>
        /// 登录成功
        /// </summary>
        public delegate void UserLoginSuccess();


        /// <summary>
        /// 登录失败
        /// </summary>
        /// <param name="msg"></param>
        public delegate void UserLoginFailed(string msg);

        /// <summary>
        /// 发送验证码成功
        /// </summary>
        public delegate void SendVerifyCodeSuccess();

        /// <summary>
        /// 发送验证码失败
        /// </summary>
        /// <param name="msg"></param>
        public delegate void SendVerifyCodeFailed(string msg);

        /// <summary>
        /// 验证账户信息成功
        /// </summary>
        public delegate void VerificationAccountSuccess();

        /// <summary>
        /// 验证账户信息失败
        /// </summary>
        /// <param name="msg"></param>
        public delegate void VerificationAccountFailed(string msg);

        /// <summary>
        /// 设置密码成功
        /// </summary>
        public delegate void ResetPasswordSuccess();

        /// <summary>
        /// 设置密码失败
        /// </summary>
        /// <param name="msg"></param>
        public delegate void ResetPasswordFailed(string msg);

        /// <summary>
        /// 注册成功
        /// </summary>
        public delegate void RegisterSucceedEventHandler();

        /// <summary>
        /// 注册失败
        /// </summary>
        /// <param name="msg"></param>
        public delegate void RegisterFailedEventHandler(string msg);

        /// <summary>
        /// 上传意见反馈成功
        /// </summary>
        public delegate void OnCommitFeedbackSuccessHandler();

        /// <summary>
        /// 上传意见反馈失败
        /// </summary>
        /// <param name="msg"></param>
        public delegate void OnCommitFeedbackFailedHandler(string msg);

        /// <summary>
        /// msg carries the reason the user profile could not be fetched.
        /// </summary>
        public delegate void OnGetUserProfileFailedEventHandler(string msg);
        #endregion


        /// <summary>
        /// Takes no arguments and only signals that access was denied.
        /// </summary>
        public delegate void OnAuthAccessDeniedEventHandler();

        /// <summary>
        /// Takes no arguments; the handler learns only that the check failed.
        /// </summary>
        public delegate void OnCheckUserLoginAndValidateFialedHandler();

        /// <summary>
        /// Success callbacks in this group take no arguments.
        /// </summary>
        public delegate void OnUpdateNickNameSuccessHandler();

        /// <summary>
        /// msg carries the reason the nickname update failed.
        /// </summary>
        public delegate void OnUpdateNickNameFailedHandler(string msg);

        public delegate void OnUpdateUserGenderSuccessHandler();

        /// <summary>
        /// msg carries the reason the gender update failed.
        /// </summary>
        public delegate void OnUpdateUserGenderFailedHandler(string msg);

        public delegate void OnUpdateUserAvatarSuccessHandler();
        /// <summary>
        /// msg carries the reason the avatar update failed.
        /// </summary>
        public delegate void OnUpdateUserAvatarFailedHandler(string msg);


        /// <summary>
        /// NaviViewModel.InitNaviDataSetAsync raises this with true after NaviData is set and
        /// before PropertyChanged, and with false when any step throws.
        /// </summary>
        public delegate void NaviDataSetInitFinishedEventHandler(bool isSuccess);

        /// <summary>
        /// msg carries the reason the account could not be removed.
        /// </summary>
        public delegate void RemoveAccountFailed(string msg);
        public delegate void RemoveAccountSuccess();
    }
}
