/*
 * Turns accepted-type strings, whether MIME types, file names or bare extensions, into MIME types
 * known to Android's MimeTypeMap. Entries that cannot be resolved are dropped.
 */
using System;
using System.Collections.Generic;
using Android.Webkit;

namespace ElvaLor.Client.Launcher.Droid.Providers
{
    public class MimeTypeProvider : IMimeTypeProvider
    {
        public ISet<string> GetMimeTypes(string[]? acceptedTypes)
        {
            // A set, so inputs such as "jpg" and "photo.jpg" collapse into one image/jpeg entry. A
            // null array gives an empty set.
            var mimeTypes = new HashSet<string>();
            if (acceptedTypes == null)
            {
                return mimeTypes;
            }

            foreach (var type in acceptedTypes)
            {
                var mimeType = GetMimeType(type);
                if (mimeType != null)
                {
                    mimeTypes.Add(mimeType);
                }
            }

            return mimeTypes;
        }

        public string? GetMimeType(string? acceptedType)
        {
            // Known MIME types pass through unchanged. Otherwise the text after the last dot is
            // looked up, so "photo.png" becomes image/png and ".pdf" is looked up as "pdf".
            return acceptedType == null ? null : (IsValidMimeType(acceptedType) ? acceptedType : GetMimeTypeFromExtension(ExtractExtension(acceptedType)));
        }

        public bool IsValidMimeType(string? type)
        {
            return MimeTypeMap.Singleton.HasMimeType(type);
        }

        public string? GetMimeTypeFromExtension(string? extension)
        {
            return MimeTypeMap.Singleton.GetMimeTypeFromExtension(extension);
        }

        private string ExtractExtension(string? type)
        {
            if (type == null)
            {
                return null;
            }
            else
            {
                var lastDotIndex = type.LastIndexOf('.');
                return lastDotIndex >= 0 ? type.Substring(lastDotIndex + 1) : type;
            }
        }
    }
}
