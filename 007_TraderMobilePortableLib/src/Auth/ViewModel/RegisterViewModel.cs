/*
 * Wraps the injected API client's phone registration and registration verification-code requests,
 * and reports each outcome through events rather than return values. Each async method awaits one
 * client call and raises its success event once that call completes. HttpRequestException,
 * TimeoutException and ServerErrorException are each turned into the matching failure event with a
 * message string. Any other exception type propagates out of the returned task. The
 * null-conditional invokes skip events that have no subscribers.
 */
using PortableCSharpLib.Exceptions;
using PortableCSharpLib.WebApi;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using TraderMobilePortableLib.Auth.Interface;
using static TraderMobilePortableLib.DataType.EventHandlers;

namespace TraderMobilePortableLib.Auth.ViewModel
{
    public class RegisterViewModel : IRegisterViewModel
    {
        private IApiRequest _apiClient;

        public event RegisterFailedEventHandler OnRegisterFailed;
        public event RegisterSucceedEventHandler OnRegisterSucceed;
        public event RequestVerificationFailedEventHandler OnRequestVerificationFailed;
        public event RequestVerificationSuccessEventHandler OnRequestVerificationSuccess;

        public RegisterViewModel(IApiRequest apiRequest)
        {
            _apiClient = apiRequest;
        }

        /// <summary>
        /// 注册
        /// </summary>
        /// <param name="phone"></param>
        /// <param name="psd"></param>
        /// <param name="verification"></param>
        /// <returns></returns>
        public async Task RegisterAsync(string phone, string psd, string verification)
        {
            try
            {
                await _apiClient.RegisterByPhoneNumberAsync(phone, psd, verification, 15000);
                // Raised only after the awaited call returns without throwing, so a single call
                // never raises both the success and the failure event.
                OnRegisterSucceed?.Invoke();
            }
            catch (HttpRequestException exp)
            {
                OnRegisterFailed?.Invoke("网络连接异常");
            }
            catch (TimeoutException ex)
            {
                OnRegisterFailed?.Invoke("网络连接超时");
            }
            catch (ServerErrorException ex)
            {
                // Forwards the server's own message, and uses the fixed server-error text only
                // when that message is null.
                OnRegisterFailed?.Invoke(ex.Message ?? "服务器内部异常");
            }
        }

        /// <summary>
        /// 请求注册验证码
        /// </summary>
        /// <param name="phone"></param>
        /// <returns></returns>
        public async Task RequestVerificationAsync(string phone)
        {
            try
            {
                // Same outcome mapping as RegisterAsync, but it targets the verification-code
                // events.
                await _apiClient.RequestVerificationCodeForRegisterAsync(phone, 15000);
                OnRequestVerificationSuccess?.Invoke();
            }
            catch (HttpRequestException exp)
            {
                OnRequestVerificationFailed?.Invoke("网络连接异常");
            }
            catch (TimeoutException ex)
            {
                OnRequestVerificationFailed?.Invoke("网络连接超时");
            }
            catch (ServerErrorException ex)
            {
                OnRequestVerificationFailed?.Invoke(ex.Message ?? "服务器内部异常");
            }
        }
    }
}
