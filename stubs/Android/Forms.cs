// Stand-in for Xamarin.Forms.Platform.Android (Forms.Init, FormsAppCompatActivity, ViewRenderer):
// gives the served Xamarin.Forms its platform services (the device's main thread) and builds
// the registered renderers for the application's page.
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Android.StandIn;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using AContext = Android.Content.Context;
using AView = Android.Views.View;
using AViewGroup = Android.Views.ViewGroup;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target)
            : base(handler, target)
        {
        }
    }

    public static class Forms
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(AContext activity, Android.OS.Bundle bundle)
        {
            Device.PlatformServices = new AndroidPlatformServices();
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
            IsInitialized = true;
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class ElementChangedEventArgs<TElement> : EventArgs
        where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }
        public TElement NewElement { get; }
    }

    public interface IVisualElementRenderer : IRegisterable
    {
        void SetElement(VisualElement element);
    }

    public abstract class ViewRenderer<TView, TNativeView> : AViewGroup, IVisualElementRenderer
        where TView : View
        where TNativeView : AView
    {
        protected ViewRenderer(AContext context)
            : base(context)
        {
        }

        public TView Element { get; private set; }
        public TNativeView Control { get; private set; }

        public void SetElement(TView element)
        {
            var oldElement = Element;
            Element = element;
            OnElementChanged(new ElementChangedEventArgs<TView>(oldElement, element));
        }

        void IVisualElementRenderer.SetElement(VisualElement element) => SetElement((TView)element);

        protected virtual void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
        }

        protected void SetNativeControl(TNativeView control)
        {
            Control = control;
            AddView(control);
        }
    }

    public class FormsAppCompatActivity : AndroidX.Fragment.App.FragmentActivity
    {
        /// <summary>Shows the application's page: each element with a registered renderer gets it.</summary>
        protected void LoadApplication(Application application)
        {
            Application.Current = application;
            SetContentView(CreateView(application.MainPage));
        }

        AView CreateView(Element element)
        {
            var rendererType = Registrar.Registered.GetHandlerTypeForObject(element);
            if (rendererType != null)
            {
                var renderer = (IVisualElementRenderer)Activator.CreateInstance(rendererType, this);
                renderer.SetElement((VisualElement)element);
                return (AView)renderer;
            }

            var container = new AViewGroup(this);
            foreach (var child in ((IElementController)element).LogicalChildren)
            {
                container.AddView(CreateView(child));
            }

            return container;
        }
    }

    class SystemResourcesProvider : ISystemResourcesProvider
    {
        /// <summary>
        /// Gives an empty dictionary here, while Xamarin.Forms on Android fills it with the
        /// platform's system styles.
        /// </summary>
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    /// <summary>Xamarin.Forms' view of the device: its main thread, timers and defaults.</summary>
    class AndroidPlatformServices : IPlatformServices
    {
        public bool IsInvokeRequired => AndroidDevice.IsInvokeRequired;
        /// <summary>
        /// Always Light in this stub, while the real service follows the device's night mode
        /// setting.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;
        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => AndroidDevice.Post(action);

        public Ticker CreateTicker() => new MainThreadTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            // Fixed sizes here that ignore the element type and useOldSizes, unlike Xamarin.Forms
            // on Android, which takes them into account.
            return size switch { NamedSize.Micro => 10, NamedSize.Small => 12, NamedSize.Medium => 16, NamedSize.Large => 20, _ => 14 };
        }

        public Color GetNamedColor(string name) => Color.Default;

        public System.Threading.Tasks.Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            throw new NotSupportedException("The device stand-in fetches nothing.");
        }

        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            throw new NotSupportedException("The device stand-in has no isolated storage.");
        }

        public void OpenUriAction(Uri uri)
        {
            global::Android.App.Application.Context.StartActivity(new global::Android.Content.Intent(global::Android.Content.Intent.ActionView, global::Android.Net.Uri.Parse(uri.ToString())));
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            System.Threading.Tasks.Task.Delay(interval).ContinueWith(_ => AndroidDevice.Post(() =>
            {
                if (callback())
                {
                    StartTimer(interval, callback);
                }
            }));
        }

        public void QuitApplication() => AndroidDevice.CurrentActivity?.Finish();

        /// <summary>
        /// Gives an empty size here instead of measuring the native view as the real platform
        /// services do.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();

        class MainThreadTicker : Ticker
        {
            /// <summary>
            /// Empty in this stub, so the ticker never ticks and animations never advance, unlike
            /// Android, where a native animator drives it.
            /// </summary>
            protected override void EnableTimer()
            {
            }

            protected override void DisableTimer()
            {
            }
        }
    }
}
