/*
 * Maps a file extension, dot included, to the Content-Type to serve, ignoring case. Unknown or
 * null extensions fall back to binary data.
 */
namespace CeenBridge
{
    using System;
    using System.Collections.Generic;
    using IMimeTypeMap = ElvaLor.Client.Serving.IMimeTypeMap;

    /// <summary>
    /// Content types of the common web files by extension; any other extension is served as
    /// binary data.
    /// </summary>
    internal class MimeTypeMap : IMimeTypeMap
    {
        private const string DefaultMimeType = "application/octet-stream";

        /// <summary>
        /// Keys carry the leading dot and compare ordinally ignoring case, so ".PNG" finds
        /// "image/png", but "png" without the dot matches nothing and gets the default.
        /// </summary>
        private static readonly Dictionary<string, string> _mimeTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { ".html", "text/html" },
            { ".htm", "text/html" },
            { ".js", "application/javascript" },
            { ".mjs", "application/javascript" },
            { ".css", "text/css" },
            { ".json", "application/json" },
            { ".xml", "application/xml" },
            { ".txt", "text/plain" },
            { ".png", "image/png" },
            { ".jpg", "image/jpeg" },
            { ".jpeg", "image/jpeg" },
            { ".gif", "image/gif" },
            { ".svg", "image/svg+xml" },
            { ".webp", "image/webp" },
            { ".ico", "image/x-icon" },
            { ".woff", "font/woff" },
            { ".woff2", "font/woff2" },
            { ".ttf", "font/ttf" },
            { ".mp3", "audio/mpeg" },
            { ".ogg", "audio/ogg" },
            { ".wav", "audio/wav" },
            { ".mp4", "video/mp4" },
            { ".webm", "video/webm" },
            { ".wasm", "application/wasm" }
        };

        public string GetMimeType(string extension)
        {
            // The null check keeps TryGetValue from throwing on a null key. For example, ".MJS"
            // yields "application/javascript" and ".zip" yields "application/octet-stream".
            return extension != null && _mimeTypes.TryGetValue(extension, out var mimeType) ? mimeType : DefaultMimeType;
        }
    }
}
