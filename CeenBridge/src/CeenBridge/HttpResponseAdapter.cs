namespace CeenBridge
{
    using System.IO;
    using System.Net;
    using global::Ceen;
    using IHttpResponse = ElvaLor.Client.Serving.IHttpResponse;

    internal class HttpResponseAdapter : IHttpResponse
    {
        private readonly global::Ceen.IHttpResponse _response;

        public HttpResponseAdapter(global::Ceen.IHttpResponse response)
        {
            _response = response;
        }

        public void Redirect(string toLocation)
        {
            _response.Redirect(toLocation);
        }

        /// <summary>
        /// Blocks the calling thread until the whole stream has been written.
        /// </summary>
        public void SetBody(Stream data) => _response.WriteAllAsync(data).GetAwaiter().GetResult();

        public void SetJsonBody(string data) => _response.WriteAllJsonAsync(data).GetAwaiter().GetResult();

        public void SetContentLength(long length) => _response.ContentLength = length;

        public void SetContentType(string mimeType) => _response.ContentType = mimeType;

        public void SetHeader(string name, string value) => _response.AddHeader(name, value);

        /// <summary>
        /// Expiry comes from the cookie, and a cookie without one (its minimum date) is sent as a
        /// session cookie; the -1 argument is passed as given for every cookie.
        /// </summary>
        public void SetCookie(System.Net.Cookie cookie) => _response.AddCookie(cookie.Name, cookie.Value, cookie.Path, cookie.Domain, cookie.Expires == DateTime.MinValue ? null : cookie.Expires, -1L, cookie.Secure, cookie.HttpOnly);

        /// <summary>
        /// Casts without checking, so any integer is accepted as a status code.
        /// </summary>
        public void SetStatusCode(int code) => _response.StatusCode = (global::Ceen.HttpStatusCode)code;
    }
}
