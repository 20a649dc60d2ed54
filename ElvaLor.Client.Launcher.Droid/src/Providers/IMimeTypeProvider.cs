/*
 * Turns accepted-type strings into MIME types, one at a time or as a set. It also checks whether a
 * string is a valid MIME type and finds a MIME type from a file extension.
 */
using System.Collections.Generic;

namespace ElvaLor.Client.Launcher.Droid.Providers
{
    public interface IMimeTypeProvider
    {
        ISet<string> GetMimeTypes(string[] acceptedTypes);

        string GetMimeType(string acceptedType);

        bool IsValidMimeType(string type);

        string GetMimeTypeFromExtension(string extension);
    }
}
