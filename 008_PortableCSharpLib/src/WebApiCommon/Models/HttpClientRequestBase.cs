/*
 * Sends requests through one HttpClient kept for the instance's lifetime, so headers set by
 * SetHeader go into DefaultRequestHeaders and apply to every later request. Each send goes through
 * Start, which shares a lock with SetHeader.
 */
using WebApiCommon.Interfaces;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace WebApiCommon.Models
{
    public class HttpClientRequestBase : IHttpRequestBase
    {
        HttpClient _client;
        object _syncHeader = new object();

        public HttpClientRequestBase(HttpMessageHandler handler = null)
        {
            _client = handler == null ? new HttpClient() : new HttpClient(handler);
        }

        public async Task<HttpResponseMessage> GetAsync(string url)
        {
            var response = await Start(client => client.GetAsync(url));
            return response;
        }

        public async Task<HttpResponseMessage> PostAsync(string url, string postData)
        {
            // The string is sent as UTF-8 with content type application/json, so the caller passes
            // JSON that is already serialized.
            var response = await Start(client => client.PostAsync(url, new StringContent(postData, Encoding.UTF8, "application/json")));
            return response;
        }

        public async Task<HttpResponseMessage> PostFormAsync(string url, IEnumerable<KeyValuePair<string, string>> formData)
        {
            // The pairs are encoded as application/x-www-form-urlencoded.
            var response = await Start(client => client.PostAsync(url, new FormUrlEncodedContent(formData)));
            return response;
        }

        /// <summary>
        /// Starts a request under the header lock: the client copies its default headers into the
        /// request before the returned task first waits, so SetHeader cannot change them midway.
        /// </summary>
        private Task<HttpResponseMessage> Start(Func<HttpClient, Task<HttpResponseMessage>> send)
        {
            lock (_syncHeader)
            {
                return send(_client);
            }
        }

        public void SetHeader(string key, string value)
        {
            //讀寫不同時執行，不會更改到一半的內容被讀取，例如Trim
            lock (_syncHeader)
            {
                if (value == null)
                {
                    // Remove returns false instead of throwing when the key is absent, so clearing
                    // a header that was never set does nothing.
                    _client.DefaultRequestHeaders.Remove(key);
                    return;
                }

                // Removing first makes the call replace the value; Add alone would append a second
                // value to an existing header, for example two Authorization values.
                if (_client.DefaultRequestHeaders.Contains(key))
                {
                    _client.DefaultRequestHeaders.Remove(key);
                }

                _client.DefaultRequestHeaders.Add(key, value);
            }
        }
    }
}
