namespace ElvaLor.Client.Serving.Ceen
{
    using global::Ceen;
    using global::Ceen.Httpd;
    using global::Ceen.Httpd.Handler;

    /// <summary>
    /// Empty type; nothing refers to it.
    /// </summary>
    public class Preserve
    {
    }
}
