/*
 * Loads and updates the signed-in user's profile through the injected API client and reports
 * results as events. GetUserProfileAsync caches the fetched profile in UserProfile and announces
 * it through OnPropertyChanged. The update methods leave UserProfile untouched, so it reflects
 * only the last successful fetch. Each method maps HttpRequestException, TimeoutException and
 * ServerErrorException to its own failure event with a message. UnAuthorizedException raises the
 * shared OnAuthAccessDenied event instead, and any other exception propagates from the returned
 * task.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using static TraderMobilePortableLib.DataType.EventHandlers;
using TraderMobilePortableLib.User.Interface;
using Obneria.TraderMobilePortableDataType;
using PortableCSharpLib.Exceptions;
using System.IO;
using PortableCSharpLib.WebApi;
using PortableCSharpLib.WebApi.Common;

namespace TraderMobilePortableLib.User.ViewModel
{
    public class UserViewModel : IUserViewModel
    {
        private IApiRequest _apiClient;

        public event OnAuthAccessDeniedEventHandler OnAuthAccessDenied;
        public event OnGetUserProfileFailedEventHandler OnGetUserProfileFailed;
        public event PropertyChangedEventHandler OnPropertyChanged;
        public event OnUpdateUserAvatarFailedHandler OnUpdateUserAvatarFailed;
        public event OnUpdateUserAvatarSuccessHandler OnUpdateUserAvatarSuccess;
        public event OnUpdateUserGenderFailedHandler OnUpdateUserGenderFailed;
        public event OnUpdateUserGenderSuccessHandler OnUpdateUserGenderSuccess;
        public event OnUpdateNickNameFailedHandler OnUpdateNickNameFailed;
        public event OnUpdateNickNameSuccessHandler OnUpdateNickNameSuccess;

        /// <summary>
        /// Null until the first successful GetUserProfileAsync; a failed fetch leaves the previous
        /// value in place.
        /// </summary>
        public UserProfile UserProfile { get; private set; }

        public UserViewModel(IApiRequest apiRequest)
        {
            _apiClient = apiRequest;
        }

        public async Task GetUserProfileAsync()
        {
            try
            {
                var userProfile = await _apiClient.GetUserProfileAsync(15000);
                // The property is assigned before the event is raised, so handlers that read
                // UserProfile see the new value.
                UserProfile = userProfile;
                OnPropertyChanged?.Invoke("UserProfile", UserProfile);
            }
            catch (HttpRequestException exp)
            {
                OnGetUserProfileFailed?.Invoke("网络连接异常");
            }
            catch (TimeoutException ex)
            {
                OnGetUserProfileFailed?.Invoke("网络连接超时");
            }
            catch (ServerErrorException ex)
            {
                // Uses the server's message, and the fixed server-error text only when that
                // message is null.
                OnGetUserProfileFailed?.Invoke(ex.Message ?? "服务器内部异常");
            }
            catch (UnAuthorizedException ex)
            {
                // An unauthorized response raises only OnAuthAccessDenied, which carries no
                // message, and not OnGetUserProfileFailed.
                OnAuthAccessDenied?.Invoke();
            }
        }

        public async Task UpdateNickNameAsync(string nickName)
        {
            try
            {
                await _apiClient.UpdateNickNameAsync(nickName, 15000);
                // Success is raised only after the awaited update returns; UserProfile is not
                // refreshed here.
                OnUpdateNickNameSuccess?.Invoke();
            }
            catch (HttpRequestException exp)
            {
                OnUpdateNickNameFailed?.Invoke("网络连接异常");
            }
            catch (TimeoutException ex)
            {
                OnUpdateNickNameFailed?.Invoke("网络连接超时");
            }
            catch (ServerErrorException ex)
            {
                OnUpdateNickNameFailed?.Invoke(ex.Message ?? "服务器内部异常");
            }
            catch (UnAuthorizedException ex)
            {
                // Same access-denied handling as the profile fetch, and it is shared by every
                // update method.
                OnAuthAccessDenied?.Invoke();
            }
        }

        public async Task UpdateUserGenderAsync(Gender gender)
        {
            try
            {
                await _apiClient.UpdateUserGenderAsync(gender, 15000);
                OnUpdateUserGenderSuccess?.Invoke();
            }
            catch (HttpRequestException exp)
            {
                OnUpdateUserGenderFailed?.Invoke("网络连接异常");
            }
            catch (TimeoutException ex)
            {
                OnUpdateUserGenderFailed?.Invoke("网络连接超时");
            }
            catch (ServerErrorException ex)
            {
                OnUpdateUserGenderFailed?.Invoke(ex.Message ?? "服务器内部异常");
            }
            catch (UnAuthorizedException ex)
            {
                OnAuthAccessDenied?.Invoke();
            }
        }

        public async Task UpdateUserAvatarJPGAsync(Stream avatarStream)
        {
            try
            {
                // The stream is handed to the client as given; this method neither rewinds nor
                // disposes it.
                await _apiClient.UpdateUserAvatarJPGAsync(avatarStream, 15000);
                OnUpdateUserAvatarSuccess?.Invoke();
            }
            catch (HttpRequestException exp)
            {
                OnUpdateUserAvatarFailed?.Invoke("网络连接异常");
            }
            catch (TimeoutException ex)
            {
                OnUpdateUserAvatarFailed?.Invoke("网络连接超时");
            }
            catch (ServerErrorException ex)
            {
                OnUpdateUserAvatarFailed?.Invoke(ex.Message ?? "服务器内部异常");
            }
            catch (UnAuthorizedException ex)
            {
                OnAuthAccessDenied?.Invoke();
            }
        }
    }
}
