namespace ElvaLor.Client.Services
{
    /// <summary>
    /// What a finished download hands on: the bundle whose content is now on the device.
    /// </summary>
    public interface IResourceBundleContent
    {
        string BundleName { get; }
    }
}
