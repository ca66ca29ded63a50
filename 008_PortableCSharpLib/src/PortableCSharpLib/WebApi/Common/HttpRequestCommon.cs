/*
 * Sends GET, JSON POST and form POST requests through an IHttpRequestBase, adding a bearer token
 * and recovering once from a 401 response. Each public request method runs its work on a
 * background task raced against a delay. That work first calls InitToken, so the first request of
 * an instance loads the stored token into the Authorization header, then sends the request and
 * passes the response to Handle401Response. The handler refreshes the token against the
 * authorization address, stores it through ITokenManager, resends the same request and throws
 * UnAuthorizedException if access is still refused. The Authorization header lives on the shared
 * request base, so LoadToken, UnloadToken and RefreshToken all change it for every later request.
 */
using LogInterface;
using static LogInterface.Logs;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using WebApiCommon.Interfaces;
using WebApiCommon.Models;

namespace PortableCSharpLib.WebApi.Common
{
    /// <summary>
    /// Holds the current token; HttpRequestCommon reads it to build the Authorization header and
    /// writes back the new token after a successful refresh.
    /// </summary>
    public interface ITokenManager
    {
        Task<Token> GetToken();
        Task SetToken(Token token);
    }

    /// <summary>
    /// Token read from the authorization endpoint's JSON response; the JsonProperty names map its
    /// snake_case and dot-prefixed keys onto these properties.
    /// </summary>
    public class Token
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }

        [JsonProperty("token_type")]
        public string TokenType { get; set; }

        [JsonProperty("expires_in")]
        public int ExpiresIn { get; set; }

        [JsonProperty(".expires")]
        public DateTime Expires { get; set; }

        [JsonProperty(".issued")]
        public DateTime Issued { get; set; }
    }

    /// <summary>
    /// Thrown by Handle401Response when a 401 cannot be recovered: either no token or address is
    /// available for a refresh, or the resent request is refused again.
    /// </summary>
    public class UnAuthorizedException : Exception
    {
        public UnAuthorizedException() : base()
        {
        }

        public UnAuthorizedException(string message) : base(message)
        {
        }

        public UnAuthorizedException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    public class HttpRequestCommon : IHttpRequestCommon
    {
        public static ILogger _logger = LogFactory.GetLogger<HttpRequestCommon>();

        IHttpRequestBase _requestBase;
        ITokenManager _tokenManager;
        string _authorizationAddr;
        /// <summary>
        /// False until InitToken has loaded the stored token once, then stays true; UnloadToken
        /// does not reset it, so InitToken never reloads the token after that.
        /// </summary>
        bool _isFirstRequest;

        public HttpRequestCommon(string authorizationAddr, ITokenManager tokenManager, IHttpRequestBase requestBase = null)
        {
            // With no request base given, a new HttpClientRequestBase over a default HttpClient is
            // used. A null tokenManager turns off token loading, and a null authorizationAddr
            // turns off refresh, so any 401 then throws.
            this._requestBase = requestBase ?? new HttpClientRequestBase(null);
            _tokenManager = tokenManager;
            _authorizationAddr = authorizationAddr;
        }

        public async Task<HttpResponseMessage> GetAsync(string url, int timeout = 5000)
        {
            if (url == null)
            {
                throw new ArgumentNullException(nameof(url));
            }

            // The work runs on a pool task so it can be raced against the timeout delay below.
            Task<HttpResponseMessage> task = Task.Run(async () =>
            {
                await InitToken();
                var response = await _requestBase.GetAsync(url);
                response = await Handle401Response(() => _requestBase.GetAsync(url), response);

                return response;
            });

            // Whichever finishes first decides the outcome: with timeout 5000, a request still
            // pending after 5 s gives TimeoutException, while the inner task keeps running and is
            // not cancelled.
            if (await Task.WhenAny(task, Task.Delay(timeout)) == task)
            {
                try {
                    // The task has already completed here, so Result does not block; a failure
                    // surfaces as AggregateException and is unwrapped so callers see the original
                    // exception, such as UnAuthorizedException.
                    return task.Result;
                }
                catch (AggregateException ex) {
                    throw ex.InnerException;
                }
            }
            else
            {
                throw new TimeoutException("Timeout occur in GetAsync");
            }
        }

        /// <summary>
        /// Same timeout and 401 handling as GetAsync, with postData as the request body.
        /// </summary>
        public async Task<HttpResponseMessage> PostAsync(string url, string postData, int timeout = 5000)
        {
            if (url == null || postData == null)
            {
                throw new ArgumentNullException("url or postData");
            }

            Task<HttpResponseMessage> task = Task.Run(async () =>
            {
                await InitToken();
                var response = await _requestBase.PostAsync(url, postData);

                response = await Handle401Response(() => _requestBase.PostAsync(url, postData), response);

                return response;
            });

            if (await Task.WhenAny(task, Task.Delay(timeout)) == task)
            {
                try
                {
                    return task.Result;
                }
                catch (AggregateException ex)
                {
                    throw ex.InnerException;
                }
            }
            else
            {
                throw new TimeoutException("Timeout occur in GetAsync");
            }
        }

        /// <summary>
        /// Same flow as GetAsync, sending the pairs as a form body.
        /// </summary>
        public async Task<HttpResponseMessage> PostFormAsync(string url, IEnumerable<KeyValuePair<string, string>> formData, int timeout = 5000)
        {
            if (url == null || formData == null)
            {
                throw new ArgumentNullException("url or formData");
            }

            Task<HttpResponseMessage> task = Task.Run(async () =>
            {
                await InitToken();
                var response = await _requestBase.PostFormAsync(url, formData);
                response = await Handle401Response(() => _requestBase.PostFormAsync(url, formData), response);

                return response;
            });

            if (await Task.WhenAny(task, Task.Delay(timeout)) == task)
            {
                try
                {
                    return task.Result;
                }
                catch (AggregateException ex)
                {
                    throw ex.InnerException;
                }
            }
            else
            {
                throw new TimeoutException("Timeout occur in GetAsync");
            }
        }

        /// <summary>
        /// Does nothing when there is no token manager or no stored token, leaving any existing
        /// header in place; otherwise sets Authorization to the access token with the bearer
        /// scheme.
        /// </summary>
        public async Task LoadToken()
        {
            if (_tokenManager != null)
            {
                Token token = await _tokenManager.GetToken();
                if (token != null)
                {
                    _requestBase.SetHeader("Authorization", "bearer " + token.AccessToken);
                }
            }
        }

        public Task UnloadToken()
        {
            // A null value makes SetHeader remove the header.
            _requestBase.SetHeader("Authorization",null);

            return Task.FromResult(0);
        }

        
        async Task InitToken()
        {
            //確認是否要載入Visitor User Token，目的在讓他第一次向Server請求時，就夾帶Login User Token
            if (!_isFirstRequest)
            {
                await LoadToken();
                this._isFirstRequest = true;
            }
        }

        /// <summary>
        /// Called only from Handle401Response, after it has checked that the token manager, a
        /// stored token and the address are present.
        /// </summary>
        async Task RefreshToken()
        {
            Token token = await _tokenManager.GetToken();
            if (token == null)
                return;

            // Sends the stored refresh token as a refresh_token grant; a non-success response
            // leaves the stored token and header unchanged, so the resend goes out with the old
            // header.
            List<KeyValuePair<string, string>> formData = new List<KeyValuePair<string, string>>();
            formData.Add(new KeyValuePair<string, string>("grant_type", "refresh_token"));
            formData.Add(new KeyValuePair<string, string>("refresh_token", token.RefreshToken));

            var response = await _requestBase.PostFormAsync(_authorizationAddr, formData);

            if (response.IsSuccessStatusCode)
            {
                string content = await response.Content.ReadAsStringAsync();

                token = JsonConvert.DeserializeObject<Token>(content);

                // The new token is kept for later loads and applied to the shared header that the
                // resend uses.
                await _tokenManager.SetToken(token);
                _requestBase.SetHeader("Authorization", "bearer " + token.AccessToken);
            }
        }

        /// <summary>
        /// Example: a GET returns 401, the token is refreshed and the resent GET returns 200, which
        /// is returned; had it returned 401 again, UnAuthorizedException would be thrown. Any
        /// non-401 response, other errors included, is returned unchanged.
        /// </summary>
        async Task<HttpResponseMessage> Handle401Response(Func<Task<HttpResponseMessage>> request, HttpResponseMessage response)
        {
            if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                //使用者為匿名登入(以Visitor身份登入)
                if (_tokenManager != null && await _tokenManager.GetToken() != null && _authorizationAddr != null)
                {
                    await RefreshToken();

                    // The retry sends the first request again.
                    response = await request();

                    //若訪客與登入的使用者，都仍無法存取，則拋出異常
                    if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                    {
                        throw new UnAuthorizedException();
                    }
                }
                else
                {
                    throw new UnAuthorizedException();
                }
            }

            return response;
        }
    }
}
