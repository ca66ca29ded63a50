/*
 * Contract for the password-reset flow: request a verification code for an account, check a
 * submitted code, and set a new password for a phone number. Each method returns a plain Task, so
 * implementers report outcomes through the six events below, with one success and one failure
 * event for each step.
 */
using System.Threading.Tasks;
using static TraderMobilePortableLib.DataType.EventHandlers;

namespace TraderMobilePortableLib.Auth.Interface
{
    public interface IResetPasswordViewModel
    {
        /// <summary>
        /// 请求验证码
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        Task RequestVerifyCode(string account);
        /// <summary>
        /// 验证验证码
        /// </summary>
        /// <param name="account"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        Task VerifyCode(string account, string code);
        /// <summary>
        /// 设置新密码
        /// </summary>
        /// <param name="phoneNumber"></param>
        /// <param name="newPwd"></param>
        /// <returns></returns>
        Task SetNewPassword(string phoneNumber, string newPwd);

        event SendVerifyCodeSuccess SendVerifyCodeSuccess;
        event SendVerifyCodeFailed SendVerifyCodeFailed;
        event ResetPasswordSuccess ResetPasswordSuccess;
        event ResetPasswordFailed ResetPasswordFailed;
        event VerificationAccountSuccess VerificationAccountSuccess;
        event VerificationAccountFailed VerificationAccountFailed;
    }
}
