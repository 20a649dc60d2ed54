/*
 * Exposes a Ceen request through the ElvaLor request interface; every property reads from the
 * wrapped request on each access.
 */
namespace CeenBridge
{
    using System.Collections.Generic;
    using System.IO;
    using ElvaLor.Client.Serving;

    internal class HttpRequestAdapter : IHttpRequest
    {
        private readonly global::Ceen.IHttpRequest _request;

        /// <param name="request"></param>
        public HttpRequestAdapter(global::Ceen.IHttpRequest request)
        {
            _request = request;
        }

        /// <summary>
        /// Url maps to Ceen's Path, and query values are exposed separately through Query.
        /// </summary>
        public string Url => _request.Path;

        public IDictionary<string, string> Cookies => _request.Cookies;

        public IDictionary<string, string> Headers => _request.Headers;

        public IDictionary<string, string> Query => _request.QueryString;

        public string ContentType => _request.ContentType;

        public string Method => _request.Method;

        public Stream Body => _request.Body;
    }
}
