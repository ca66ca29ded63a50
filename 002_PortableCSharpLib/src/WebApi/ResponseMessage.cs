/*
 * Internal generic envelope that pairs a status code and a message list with a typed Data payload.
 */
using System.Collections.Generic;

namespace PortableCSharpLib.WebApi
{
    class ResponseMessage<T>
    {
        public int StatusCode { get; set; }
        public List<string> Messages { get; set; }
        public T Data { get; set; }
    }
}
