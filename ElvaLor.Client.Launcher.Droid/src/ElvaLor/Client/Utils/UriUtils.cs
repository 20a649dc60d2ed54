using System;

namespace ElvaLor.Client.Utils
{
    public static class UriUtils
    {
        /// <summary>
        /// The absolute URI the text names, or null when it names none.
        /// </summary>
        public static Uri ToUri(string url)
        {
            return Uri.TryCreate(url, UriKind.Absolute, out var uri) ? uri : null;
        }
    }
}
