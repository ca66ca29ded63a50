using System.Threading.Tasks;
using static TraderMobilePortableLib.DataType.EventHandlers;

namespace TraderMobilePortableLib.Auth.Interface
{
    /// <summary>
    /// 用户注册接口
    /// </summary>
    public interface IRegisterViewModel
    {
        /// <summary>
        /// 注册
        /// </summary>
        /// <param name="phone"></param>
        /// <param name="psd"></param>
        /// <param name="verification"></param>
        /// <returns></returns>
        Task RegisterAsync(string phone, string psd, string verification);
        /// <summary>
        /// 请求确认码
        /// </summary>
        /// <param name="phone"></param>
        /// <returns></returns>
        Task RequestVerificationAsync(string phone);

        /// <summary>
        /// 获取确认码成功
        /// </summary>
        event RequestVerificationSuccessEventHandler OnRequestVerificationSuccess;
        /// <summary>
        /// 获取确认码失败
        /// </summary>
        event RequestVerificationFailedEventHandler OnRequestVerificationFailed;
        /// <summary>
        /// 注册失败事件。传递失败消息参数
        /// </summary>
        event RegisterFailedEventHandler OnRegisterFailed;
        /// <summary>
        /// 注册成功事件
        /// </summary>
        event RegisterSucceedEventHandler OnRegisterSucceed;
    }
}
