/*
 * Checks the current login and logs out through the injected API client, and collapses every
 * exception into one parameterless failure event.
 */
using PortableCSharpLib.WebApi;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using TraderMobilePortableLib.Auth.Interface;
using static TraderMobilePortableLib.DataType.EventHandlers;
using PortableCSharpLib.Exceptions;

namespace TraderMobilePortableLib.Auth.ViewModel
{
    public class UserAuthViewModel : IUserAuthViewModel
    {
        private IApiRequest _apiClient;

        public event OnCheckUserLoginAndValidateFialedHandler OnCheckUserLoginAndValidateFialed;

        public UserAuthViewModel(IApiRequest apiRequest)
        {
            _apiClient = apiRequest;
        }

        public async Task<bool> CheckUserLoginAndValidateAsync()
        {
            try
            {
                // Returns the server's answer directly. On any exception it raises the failure
                // event and falls through to return false, so callers cannot tell a rejected login
                // from a failed request.
                return await _apiClient.CheckUserLoginAndValidateaAsycn(15000);

            }
            catch(System.Exception exp)
            {
                OnCheckUserLoginAndValidateFialed?.Invoke();
            }
            return false;
        }

        public async Task LogoutAsync()
        {
            try
            {
                await _apiClient.LogoutAsync();
            }

            catch (System.Exception exp)
            {
                // A failed logout raises the same event as a failed login check.
                OnCheckUserLoginAndValidateFialed?.Invoke();
            }
        }
    }
}
