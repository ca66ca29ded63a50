/*
 * Lower-level sender wrapped by HttpRequestCommon: plain GET, string POST and form POST, plus
 * SetHeader, which it uses to set the Authorization header or, with null, remove it.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using WebApiCommon.Models;

namespace WebApiCommon.Interfaces
{
    public interface IHttpRequestBase
    {
        Task<HttpResponseMessage> GetAsync(string url);
        Task<HttpResponseMessage> PostAsync(string url, string postData);
        Task<HttpResponseMessage> PostFormAsync(string url, IEnumerable<KeyValuePair<string, string>> formData);

        void SetHeader(string key, string value);
    }
}
