using Xamarin.Forms;

namespace ElvaLor.Client.Native.Xamarin
{
    /// <summary>
    /// Gives the running Xamarin.Forms application.
    /// </summary>
    public interface IXamarinApplicationProvider
    {
        Application Current { get; }
    }
}
