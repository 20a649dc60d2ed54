using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Webkit;
using ElvaLor.Client.Launcher.Droid.Providers;
using Results = Android.App.Result;
using Uri = Android.Net.Uri;

namespace ElvaLor.Client.Launcher.Droid.Brokers
{
    /// <summary>
    /// Offers the document picker for the accepted types and, when the page takes images, the
    /// camera apps, which write to the next capture file.
    /// </summary>
    public class FileSelectionBroker : IFileSelectionBroker
    {
        readonly IImageCaptureIntentProvider imageCaptureIntentProvider;
        readonly IAndroidIntentBroker androidIntentBroker;

        /// <summary>
        /// The capture file offered to the camera apps of the open chooser; null when none was.
        /// </summary>
        Uri capturedImageUri;

        public FileSelectionBroker(IImageCaptureIntentProvider imageCaptureIntentProvider, IAndroidIntentBroker androidIntentBroker)
        {
            this.imageCaptureIntentProvider = imageCaptureIntentProvider;
            this.androidIntentBroker = androidIntentBroker;
        }

        /// <summary>
        /// No accepted types means any type; the camera is offered when any type or a type it
        /// makes is accepted.
        /// </summary>
        public void CreateFileSelectionIntents(ISet<string> acceptedMimeTypes, bool allowMultiple, out Intent openDocumentIntent, out IList<Intent> imageCaptureIntents)
        {
            openDocumentIntent = androidIntentBroker.CreateIntent();
            openDocumentIntent.SetAction(Intent.ActionOpenDocument);
            openDocumentIntent.AddCategory(Intent.CategoryOpenable);
            openDocumentIntent.SetType(acceptedMimeTypes.Count == 1 ? acceptedMimeTypes.First() : "*/*");
            if (acceptedMimeTypes.Count > 1)
            {
                openDocumentIntent.PutExtra(Intent.ExtraMimeTypes, acceptedMimeTypes.ToArray());
            }

            openDocumentIntent.PutExtra(Intent.ExtraAllowMultiple, allowMultiple);

            capturedImageUri = null;
            imageCaptureIntents = new List<Intent>();
            if (acceptedMimeTypes.Count == 0 || acceptedMimeTypes.Overlaps(imageCaptureIntentProvider.GetCameraSupportedMimeTypes()))
            {
                capturedImageUri = Uri.FromFile(imageCaptureIntentProvider.GetNextCapturedImageFile());
                imageCaptureIntents = imageCaptureIntentProvider.GetImageCaptureIntents(capturedImageUri);
            }
        }

        public Intent CreateIntentChooser(Intent openDocumentIntent, IList<Intent> imageCaptureIntents)
        {
            var chooser = androidIntentBroker.CreateIntentChooser(openDocumentIntent);
            chooser.PutExtra(Intent.ExtraInitialIntents, imageCaptureIntents.ToArray());
            return chooser;
        }

        /// <summary>
        /// A picked document comes as the result's data; a camera answers OK with no data, having
        /// written the capture file.
        /// </summary>
        public void NotifyResult(Results resultCode, Intent data, IValueCallback filePathCallback)
        {
            var files = WebChromeClient.FileChooserParams.ParseResult((int)resultCode, data);
            if (files == null && resultCode == Results.Ok && capturedImageUri != null)
            {
                files = new[] { capturedImageUri };
            }

            capturedImageUri = null;
            filePathCallback.OnReceiveValue(files);
        }
    }
}
