using System.Threading.Tasks;
using static TraderMobilePortableLib.DataType.EventHandlers;

namespace TraderMobilePortableLib.Auth.Interface
{
    /// <summary>
    /// 用户认证接口
    /// </summary>
    public interface IUserAuthViewModel
    {
        /// <summary>
        /// 验证登录。失败原因通过 OnCheckUserLoginAndValidateFialed 事件传递
        /// </summary>
        /// <returns></returns>
        Task<bool> CheckUserLoginAndValidateAsync();
        /// <summary>
        /// 退出登录
        /// </summary>
        /// <returns></returns>
        Task LogoutAsync();

        /// <summary>
        /// Carries the reason when the check returns false.
        /// </summary>
        event OnCheckUserLoginAndValidateFialedHandler OnCheckUserLoginAndValidateFialed;
    }
}
