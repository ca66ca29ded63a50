using System.Collections.Generic;
using System.Threading.Tasks;
using Obneria.TraderMobilePortableDataType;
using static TraderMobilePortableLib.DataType.EventHandlers;

namespace TraderMobilePortableLib.Account.Interface
{
    /// <summary>
    /// Every operation reports its outcome through the events below, and the properties are filled
    /// only after a successful call.
    /// </summary>
    public interface IUserAccountViewModel
    {
        /// <summary>
        /// 用户开通账户信息
        /// </summary>
        OpenAccountInfo AccountInfo { get; }
        /// <summary>
        /// 支持开通的交易所列表
        /// </summary>
        List<string> Exchanges { get; }
        /// <summary>
        /// 获取开通账户支持的交易所
        /// </summary>
        /// <returns></returns>
        Task GetExchangesAsync();
        /// <summary>
        /// 获取用户开通账户信息
        /// </summary>
        /// <returns></returns>
        Task GetOpenAccountInfoAsync();
        /// <summary>
        /// 提交开通账户信息
        /// </summary>
        /// <param name="name"></param>
        /// <param name="exhanges"></param>
        /// <returns></returns>
        Task CommitOpenAccountInfoAsync(string name, string[] exhanges);

        /// <summary>
        /// Raised with a message when the exchange list cannot be loaded.
        /// </summary>
        event GetExchangesFailedEventHandler OnGetExchangesFailed;
        /// <summary>
        /// Raised with the property name and its new value after a successful load.
        /// </summary>
        event PropertyChangedEventHandler OnPropertyChanged;
        /// <summary>
        /// 获取开通账户信息失败
        /// </summary>
        event GetOpenAccountInfoFailedEventHandler OnGetOpenAccountInfoFailed;
        /// <summary>
        /// 设置开通账户信息失败
        /// </summary>
        event CommitOpenAccountInfoFailedEventHandler OnCommitOpenAccountInfoFailed;
        /// <summary>
        /// 设置开通账户信息成功
        /// </summary>
        event CommitOpenAccountInfoSuccessEventHandler OnCommitOpenAccountInfoSuccess;
        /// <summary>
        /// 账户验证失败
        /// </summary>
        event OnAuthAccessDeniedEventHandler OnAuthAccessDenied;
    }
}
