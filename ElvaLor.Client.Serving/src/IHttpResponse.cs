/*
 * Lets a module build the reply to one request: status code, headers, cookies, content type and
 * length, a body as stream or JSON text, or a redirect.
 */
using System.IO;
using System.Net;

namespace ElvaLor.Client.Serving
{
    public interface IHttpResponse
    {
        void Redirect(string toLocation);

        void SetBody(Stream data);

        void SetJsonBody(string data);

        void SetContentLength(long length);

        void SetContentType(string mimeType);

        void SetHeader(string name, string value);

        void SetCookie(Cookie cookie);

        void SetStatusCode(int code);
    }
}
