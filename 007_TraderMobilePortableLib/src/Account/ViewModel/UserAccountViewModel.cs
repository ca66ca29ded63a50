/*
 * Wraps an IApiRequest client to load the exchanges available for account opening, load the user's
 * open-account record and submit a new one, turning each result into an event instead of a return
 * value. Successful loads store the data in the properties, which only this class can set, and
 * raise OnPropertyChanged with the property name and new value. Failures raise the matching
 * failure event with a display message. An unauthorized response on the record and commit calls
 * raises OnAuthAccessDenied. On those two calls, exceptions of other types are not caught and
 * propagate to the awaiting caller.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net.Http;
using PortableCSharpLib.Exceptions;
using PortableCSharpLib.WebApi;
using PortableCSharpLib.WebApi.Common;
using static TraderMobilePortableLib.DataType.EventHandlers;
using TraderMobilePortableLib.Account.Interface;
using Obneria.TraderMobilePortableDataType;

namespace TraderMobilePortableLib.Account.ViewModel
{
    public class UserAccountViewModel:IUserAccountViewModel
    {
        IApiRequest _apiClient;

        public OpenAccountInfo AccountInfo { get; private set; }

        public List<string> Exchanges { get; private set; }

        public UserAccountViewModel(IApiRequest apiRequest)
        {
            _apiClient = apiRequest;
        }

        public async Task GetExchangesAsync()
        {
            try
            {
                Exchanges = await _apiClient.GetExchangesAsync();
                OnPropertyChanged?.Invoke("Exchanges", Exchanges);
            }
            catch (System.Exception e)
            {
                // Any exception lands here with one fixed network message, including an
                // unauthorized or server error, and Exchanges keeps its previous value.
                OnGetExchangesFailed?.Invoke("网络连接异常");
            }
        }

        public async Task GetOpenAccountInfoAsync()
        {
            try
            {
 
                AccountInfo = await _apiClient.GetOpenAccountInfoAsync();
                OnPropertyChanged?.Invoke("AccountInfo",AccountInfo);
                
            }
            catch (HttpRequestException)
            {
                OnGetOpenAccountInfoFailed?.Invoke("网络连接异常");
            }
            catch (TimeoutException)
            {
                OnGetOpenAccountInfoFailed?.Invoke("网络连接超时");
            }
            catch (ServerErrorException e)
            {
                // Passes the server's message through, falling back to a fixed text when Message
                // is null.
                OnGetOpenAccountInfoFailed?.Invoke(e.Message ?? "服务器内部异常");
            }
            catch (UnAuthorizedException)
            {
                OnAuthAccessDenied?.Invoke();
            }
        }


        public async Task CommitOpenAccountInfoAsync(string name, string[] exchanges)
        {

            // A null exchanges array becomes an empty list, so the request always receives a list.
            List<string> exchangesList = new List<string>(); 
            if (exchanges != null)
            {
                foreach (string s in exchanges)
                {
                    exchangesList.Add(s);
                }
            }
            try
            {
                await _apiClient.CommitOpenAccountInfoAsync(name, exchangesList, true);
                // The success event is raised only after the request completes without throwing.
                OnCommitOpenAccountInfoSuccess?.Invoke();
            }
            catch (HttpRequestException)
            {
                OnCommitOpenAccountInfoFailed?.Invoke("网络连接异常");
            }
            catch (TimeoutException)
            {
                OnCommitOpenAccountInfoFailed?.Invoke("网络连接超时");
            }
            catch (ServerErrorException e)
            {
                OnCommitOpenAccountInfoFailed?.Invoke(e.Message ?? "服务器内部异常");
            }
            catch (UnAuthorizedException)
            {
                OnAuthAccessDenied?.Invoke();
            }
        }

        public event GetExchangesFailedEventHandler OnGetExchangesFailed;
        public event PropertyChangedEventHandler OnPropertyChanged;
        public event GetOpenAccountInfoFailedEventHandler OnGetOpenAccountInfoFailed;
        public event CommitOpenAccountInfoFailedEventHandler OnCommitOpenAccountInfoFailed;
        public event CommitOpenAccountInfoSuccessEventHandler OnCommitOpenAccountInfoSuccess;
        public event OnAuthAccessDeniedEventHandler OnAuthAccessDenied;
    }
}
