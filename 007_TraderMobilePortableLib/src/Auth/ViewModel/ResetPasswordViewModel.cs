/*
 * Drives the forgotten-password flow through the injected API client. RequestVerifyCode asks for a
 * code, VerifyCode checks the code for an account, and SetNewPassword stores the new password, but
 * nothing here enforces that order. Each method reports its result only through events. A
 * ServerErrorException passes the server's message to the failure event. Any other exception is
 * logged through the shared static logger and reported with the fixed text held in error.
 */
using LogInterface;
using static LogInterface.Logs;
using PortableCSharpLib.Exceptions;
using PortableCSharpLib.WebApi;
using System;
using System.Threading.Tasks;
using TraderMobilePortableLib.Auth.Interface;
using static TraderMobilePortableLib.DataType.EventHandlers;

namespace TraderMobilePortableLib.Auth.ViewModel
{
    public class ResetPasswordViewModel : IResetPasswordViewModel
    {
        private IApiRequest _apiRequest;

        public event ResetPasswordFailed ResetPasswordFailed;
        public event ResetPasswordSuccess ResetPasswordSuccess;
        public event SendVerifyCodeFailed SendVerifyCodeFailed;
        public event SendVerifyCodeSuccess SendVerifyCodeSuccess;
        public event VerificationAccountSuccess VerificationAccountSuccess;//验证账号成功(忘记密码)
        public event VerificationAccountFailed VerificationAccountFailed;//验证账号失败(忘记密码)
        /// <summary>
        /// Static, so every instance writes through one logger.
        /// </summary>
        private static ILogger _logger = LogFactory.GetLogger<ResetPasswordViewModel>();
        /// <summary>
        /// Fallback message for every failure that is not a ServerErrorException.
        /// </summary>
        private string error = "网络异常";
        /// <summary>
        /// Sent when the server answers the code check with false instead of throwing.
        /// </summary>
        private string codeError = "验证码无效";

        public ResetPasswordViewModel(IApiRequest apiRequest)
        {
            _apiRequest = apiRequest;
        }

        /// <summary>
        /// 验证验证码
        /// </summary>
        /// <param name="account"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public async Task VerifyCode(string account, string code)
        {
            try
            {
                var result = await _apiRequest.ValidateVerificationCodeForResetPasswordAsync(account, code, 15000);
                // A false result counts as a rejected code rather than an error, so it is reported
                // with codeError and nothing is logged.
                if (result)
                    VerificationAccountSuccess?.Invoke();
                else
                    VerificationAccountFailed?.Invoke(codeError);
            }
            catch (ServerErrorException ex)
            {
                // The server's message is forwarded unchanged.
                VerificationAccountFailed?.Invoke(ex.Message);
            }
            catch (System.Exception ex)
            {
                // Only this catch-all branch logs, and the subscriber sees only the generic error
                // text, not the exception.
                _logger.Error(ex, "ValidateVerificationCodeForResetPasswordAsync error");
                VerificationAccountFailed?.Invoke(error);
            }
        }

        /// <summary>
        /// 发送验证码
        /// </summary>
        /// <param name="phoneNumber"></param>
        /// <returns></returns>
        public async Task RequestVerifyCode(string phoneNumber)
        {
            try
            {
                await _apiRequest.RequestVerificationCodeForResetPasswordAsync(phoneNumber, 15000);
                // This invoke sits inside the try, so an exception thrown by a success subscriber
                // is caught below, logged, and reported as SendVerifyCodeFailed.
                SendVerifyCodeSuccess?.Invoke();
            }
            catch (ServerErrorException ex)
            {
                SendVerifyCodeFailed?.Invoke(ex.Message);
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex, "RequestVerificationCodeForResetPasswordAsync error");
                SendVerifyCodeFailed?.Invoke(error);
            }
        }

        /// <summary>
        /// 设置密码
        /// </summary>
        /// <param name="phoneNumber"></param>
        /// <param name="newPwd"></param>
        /// <returns></returns>
        public async Task SetNewPassword(string phoneNumber, string newPwd)
        {
            try
            {
                await _apiRequest.ResetPasswordByPhoneNumberAsync(phoneNumber, newPwd, 15000);
                // The same rule applies here: a throwing ResetPasswordSuccess subscriber ends up
                // raising ResetPasswordFailed.
                ResetPasswordSuccess?.Invoke();
            }
            catch (ServerErrorException ex)
            {
                ResetPasswordFailed?.Invoke(ex.Message);
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex, "ResetPasswordByPhoneNumberAsync error");
                ResetPasswordFailed?.Invoke(error);
            }
        }
    }
}
