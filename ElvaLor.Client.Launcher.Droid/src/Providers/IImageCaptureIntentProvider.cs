/*
 * Supplies the camera side of file selection. It reports the MIME types the camera supports,
 * builds capture intents that target a given output URI, and provides the next file to hold a
 * captured image.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Android.Content;
using Android.Net;
using Java.IO;

namespace ElvaLor.Client.Launcher.Droid.Providers
{
    public interface IImageCaptureIntentProvider
    {
        ReadOnlyCollection<string> GetCameraSupportedMimeTypes();

        IList<Intent> GetImageCaptureIntents(Uri outputUri);

        File GetNextCapturedImageFile();
    }
}
