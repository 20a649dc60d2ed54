namespace ElvaLor.Client.Serving
{
    public interface IMimeTypeMap
    {
        /// <summary>
        /// Gives the content type for a file extension with its dot, e.g. ".css".
        /// </summary>
        string GetMimeType(string extension);
    }
}
