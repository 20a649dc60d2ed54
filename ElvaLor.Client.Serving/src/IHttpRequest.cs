/*
 * Gives a module the parts of one incoming request: address, method, content type, body stream,
 * and name-to-value maps of cookies, headers and query.
 */
using System.Collections.Generic;
using System.IO;

namespace ElvaLor.Client.Serving
{
    public interface IHttpRequest
    {
        string Url { get; }

        IDictionary<string, string> Cookies { get; }

        IDictionary<string, string> Headers { get; }

        IDictionary<string, string> Query { get; }

        string ContentType { get; }

        string Method { get; }

        Stream Body { get; }
    }
}
