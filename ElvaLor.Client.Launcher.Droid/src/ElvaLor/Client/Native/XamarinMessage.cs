namespace ElvaLor.Client.Native
{
    /// <summary>
    /// A named notice sent through Xamarin.Forms' MessagingCenter under its own name.
    /// </summary>
    public class XamarinMessage
    {
        public XamarinMessage(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
