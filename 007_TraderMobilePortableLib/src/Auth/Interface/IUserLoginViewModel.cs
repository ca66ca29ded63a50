/*
 * Contract for logging in and managing the list of remembered account names. GetAccounts and
 * RemoveAccount are synchronous and, like UserLogin, report through events rather than return
 * values.
 */
using System.Threading.Tasks;
using static TraderMobilePortableLib.DataType.EventHandlers;

namespace TraderMobilePortableLib.Auth.Interface
{
    public interface IUserLoginViewModel
    {
        /// <summary>
        /// 用户登录
        /// </summary>
        /// <param name="account"></param>
        /// <param name="pwd"></param>
        /// <returns></returns>
        Task UserLogin(string account, string pwd);

        /// <summary>
        /// 获取账户列表
        /// </summary>
        void GetAccounts();

        /// <summary>
        /// 删除账户
        /// </summary>
        /// <param name="account"></param>
        void RemoveAccount(string account);

        /// <summary>
        /// Carries the loaded or changed account list together with its property name.
        /// </summary>
        event PropertyChangedEventHandler AccountsProperty;
        event UserLoginSuccess LoginSuccess;
        event UserLoginFailed LoginFailed;
        event RemoveAccountSuccess RemoveAccountSuccess;
        event RemoveAccountFailed RemoveAccountFailed;
    }
}
