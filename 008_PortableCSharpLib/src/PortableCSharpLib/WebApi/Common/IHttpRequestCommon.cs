/*
 * Contract for sending GET, JSON POST and form POST requests with a millisecond timeout, and for
 * loading or clearing the bearer token used by later requests.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace PortableCSharpLib.WebApi.Common
{
    public interface IHttpRequestCommon
    {
        Task<HttpResponseMessage> GetAsync(string url, int timeout = 5000);
        Task<HttpResponseMessage> PostAsync(string url,  string postData, int timeout = 5000);
        Task<HttpResponseMessage> PostFormAsync(string url, IEnumerable<KeyValuePair<string, string>> formData, int timeout = 5000);
        Task LoadToken();
        Task UnloadToken();
    }

    
}
