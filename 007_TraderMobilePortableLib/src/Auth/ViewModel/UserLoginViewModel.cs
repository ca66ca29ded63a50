/*
 * Logs a user in through IApiRequest and keeps a JSON list of remembered account names in a file.
 * A successful login adds the account to the in-memory list and rewrites the file; GetAccounts
 * loads the file into that list, and RemoveAccount removes a name and rewrites the file. List
 * changes are announced through AccountsProperty with the name "_accounts", and load errors with
 * the name "error". GetAccounts should run before the first login, because a login with no loaded
 * list starts a new list and overwrites the file with that one account.
 */
using System;
using System.Threading.Tasks;
using TraderMobilePortableLib.Auth.Interface;
using PortableCSharpLib.WebApi;
using PortableCSharpLib.WebApi.Common;
using System.IO;
using System.Collections.Generic;
using Newtonsoft.Json;
using static LogInterface.Logs;
using PortableTechnicalAnalysis.Interface;
using static TraderMobilePortableLib.DataType.EventHandlers;
using DataType = TraderMobilePortableLib.DataType;
using TraderMobilePortableLib.Navigation.DataType;
using Obneria.TraderMobilePortableDataType;
using PortableCSharpLib.Exceptions;
using System.Net.Http;
using LogInterface;

namespace TraderMobilePortableLib.Auth.ViewModel
{
    public class UserLoginViewModel : IUserLoginViewModel
    {
        static ILogger _logger = LogFactory.GetLogger<UserLoginViewModel>();
        IApiRequest _apiRequest;
        IFileOperation _fileOperation;
        string _accountFileName;
        IList<string> _accounts;
        public event DataType.EventHandlers.PropertyChangedEventHandler AccountsProperty;
        public event UserLoginSuccess LoginSuccess;
        public event UserLoginFailed LoginFailed;
        public event RemoveAccountSuccess RemoveAccountSuccess;
        public event RemoveAccountFailed RemoveAccountFailed;
        /// <summary>
        /// Generic message sent with failure events for every error except server errors.
        /// </summary>
        string error = "网络异常";
        public UserLoginViewModel(IApiRequest apiRequest, IFileOperation fileOperatin, string accountFileName)
        {
            _apiRequest = apiRequest;
            _fileOperation = fileOperatin;
            _accountFileName = accountFileName;
        }
        public async Task UserLogin(string account, string pwd)
        {
            try
            {
                // Reaching the next line means the request did not throw.
                await _apiRequest.LoginByPhoneNumberAsync(account, pwd);

                // Saving sits inside the try, so a file error after a successful server login
                // still raises LoginFailed.
                SaveUserAccount(account);
                LoginSuccess?.Invoke();
            }
            catch (HttpRequestException e)
            {
                _logger.Error(e, "服务器异常");
                LoginFailed?.Invoke(error);
            }
            catch (TimeoutException e)
            {
                _logger.Error(e, "请求超时");
                LoginFailed?.Invoke(error);
            }
            catch (IOException e)
            {
                _logger.Error(e, "文件操作异常");
                LoginFailed?.Invoke(error);
            }
            catch (ServerErrorException e)
            {
                // The server's message is passed on as is, without the generic fallback.
                LoginFailed?.Invoke(e.Message);
            }
            catch (System.Exception e)
            {
                _logger.Error(e, "服务器异常");
                LoginFailed?.Invoke(error);
            }
        }
        void SaveUserAccount(string account)
        {
            if (_accounts == null)
            {
                _accounts = new List<string>() { account };
            }
            else
            {
                // Duplicates are skipped before writing, so a repeat login neither rewrites the
                // file nor raises AccountsProperty.
                if (_accounts.Contains(account)) return;
                _accounts.Add(account);
            }

            _fileOperation.WriteFile(_accountFileName, JsonConvert.SerializeObject(_accounts));
            OnPropertyChanged(nameof(_accounts), _accounts);
        }

        public void GetAccounts()
        {
            try
            {
                // A missing file leaves the list unchanged and raises no event.
                if (!_fileOperation.IsFileExists(_accountFileName)) return;

                string content = _fileOperation.ReadFile(_accountFileName);

                JsonSerializer jser = new JsonSerializer();
                StringReader sr = new StringReader(content);
                JsonTextReader jtr = new JsonTextReader(sr);
                // A JSON null leaves _accounts null.
                _accounts = (jser.Deserialize(jtr, typeof(IList<string>))) as IList<string>;
                OnPropertyChanged(nameof(_accounts), _accounts);
            }
            catch (System.Exception e)
            {
                _logger.Error(e, "get accounts error");
                // Load failures go out on the same property-changed event, with the name "error"
                // and the generic message.
                OnPropertyChanged("error", error);
            }
        }

        public void RemoveAccount(string account)
        {
            try
            {
                // If no list has been loaded or created yet, the null access throws and is
                // reported as RemoveAccountFailed.
                if (_accounts.Contains(account))
                {
                    _accounts.Remove(account);
                }
                _fileOperation.WriteFile(_accountFileName, JsonConvert.SerializeObject(_accounts));
                RemoveAccountSuccess?.Invoke();
            }
            catch (System.Exception e)
            {
                RemoveAccountFailed?.Invoke(error);
            }
        }

        void OnPropertyChanged(string propName, dynamic data)
        {
            AccountsProperty?.Invoke(propName, data);
        }
    }
}
