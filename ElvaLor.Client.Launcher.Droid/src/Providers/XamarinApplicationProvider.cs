using ElvaLor.Client.Native.Xamarin;
using Xamarin.Forms;

namespace ElvaLor.Client.Launcher.Droid.Providers
{
    /// <summary>
    /// Gives the Xamarin.Forms application that the current screen loaded.
    /// </summary>
    public class XamarinApplicationProvider : IXamarinApplicationProvider
    {
        public Application Current => Application.Current;
    }
}
