/*
 * Submits feedback text and contact details through IApiRequest and maps the outcome onto events:
 * success after the call returns, or a failure message for network, timeout and server errors.
 */
using PortableCSharpLib.Exceptions;
using PortableCSharpLib.WebApi;
using PortableCSharpLib.WebApi.Common;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using TraderMobilePortableLib.Advice.Interface;
using static TraderMobilePortableLib.DataType.EventHandlers;

namespace TraderMobilePortableLib.Advice.ViewModel
{
    public class FeedbackViewModel : IFeedbackViewModel
    {
        IApiRequest _apiClient;
        public FeedbackViewModel(IApiRequest apiRequest)
        {
            _apiClient = apiRequest;
        }


        public async Task CommitFeedbackAsync(string content, string contactInfo)
        {
            try
            {
                await _apiClient.CommitFeedbackAsync(content, contactInfo);
                OnCommitFeedbackSuccess?.Invoke();
            }
            catch (HttpRequestException)
            {
                OnCommitFeedbackFailed?.Invoke("网络连接异常");
            }
            catch (TimeoutException)
            {
                OnCommitFeedbackFailed?.Invoke("网络连接超时");
            }
            catch (ServerErrorException e)
            {
                // No UnAuthorizedException handler exists here, unlike in the account view model,
                // so that exception and any other uncaught type propagate to the awaiting caller.
                OnCommitFeedbackFailed?.Invoke(e.Message ?? "服务器内部异常");
            }
        }

        public event OnCommitFeedbackFailedHandler OnCommitFeedbackFailed;
        public event OnCommitFeedbackSuccessHandler OnCommitFeedbackSuccess;
    }
}
