/*
 * Builds camera intents for capturing an image and names the files those captures are written to.
 * The constructor deletes earlier capture files from the pictures folder. GetImageCaptureIntents
 * makes one explicit intent per activity that handles image capture, each pointing at the given
 * output URI. GetNextCapturedImageFile produces a fresh capture file in that folder.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.Provider;
using Java.IO;
using ElvaLor.Client.Launcher.Droid.Brokers;

namespace ElvaLor.Client.Launcher.Droid.Providers
{
    public class ImageCaptureIntentProvider : IImageCaptureIntentProvider
    {
        /// <summary>
        /// Marks the files this class names, so cleanup deletes only those and leaves other files
        /// in the folder alone.
        /// </summary>
        private const string IMAGE_CAPTURE_FILE_NAME_SUFFIX = "-imageCapture.jpg";
        private readonly PackageManager packageManager;
        private readonly File? picturesFolder;
        private readonly List<string> supportedMimeTypes = new()
        {
            "image/jpg",
            "image/jpeg",
            "image/*",
            "*/*"
        };

        private readonly IAndroidIntentBroker androidIntentBroker;
        private readonly IAndroidSystemClockBroker androidSystemClockBroker;

        public ImageCaptureIntentProvider(PackageManager packageManager, File? picturesFolder, IAndroidIntentBroker androidIntentBroker, IAndroidSystemClockBroker androidSystemClockBroker)
        {
            this.packageManager = packageManager;
            this.picturesFolder = picturesFolder;
            this.androidIntentBroker = androidIntentBroker;
            this.androidSystemClockBroker = androidSystemClockBroker;

            // Runs once per instance, so capture files left by an earlier instance are removed
            // before new ones are named.
            CleanupPicturesFolder();
        }

        public ReadOnlyCollection<string> GetCameraSupportedMimeTypes()
        {
            return supportedMimeTypes.AsReadOnly();
        }

        public IList<Intent> GetImageCaptureIntents(Uri? outputUri)
        {
            IList<Intent> imageCaptureIntents = new List<Intent>();
            var mediaCaptureIntent = androidIntentBroker.CreateIntent();
            mediaCaptureIntent.SetAction(MediaStore.ActionImageCapture);
            // Flags 0 requests the matching activities without extra filtering. With no camera app
            // the result is empty, and so is the returned list.
            var captureActivities = packageManager.QueryIntentActivities(mediaCaptureIntent, 0);
            foreach (var captureActivity in captureActivities)
            {
                imageCaptureIntents.Add(CreateCameraIntent(mediaCaptureIntent, captureActivity, outputUri));
            }

            return imageCaptureIntents;
        }

        private Intent CreateCameraIntent(Intent captureIntent, ResolveInfo captureActivity, Uri? outputUri)
        {
            var packageName = captureActivity.ActivityInfo?.PackageName;

            var cameraIntent = androidIntentBroker.CreateIntent(captureIntent);
            // An explicit component pins each copy of the capture intent to one camera activity
            // instead of letting the system choose.
            cameraIntent.SetComponent(androidIntentBroker.CreateComponentName(captureActivity.ActivityInfo?.PackageName, captureActivity.ActivityInfo?.Name));
            cameraIntent.SetPackage(packageName);
            cameraIntent.PutExtra(MediaStore.ExtraOutput, outputUri);
            return cameraIntent;
        }

        public File? GetNextCapturedImageFile()
        {
            // Named from the system uptime in milliseconds, for example 123456-imageCapture.jpg.
            // Two calls within the same millisecond get the same name.
            return new File(picturesFolder, androidSystemClockBroker.GetSystemUptimeMilliseconds() + IMAGE_CAPTURE_FILE_NAME_SUFFIX);
        }

        private void CleanupPicturesFolder()
        {
            if (picturesFolder == null || !picturesFolder.IsDirectory)
            {
                return;
            }
            var olderCapturedImageFiles = picturesFolder.ListFiles();
            // ListFiles returns null on an I/O error, and then nothing is deleted.
            if (olderCapturedImageFiles == null)
            {
                return;
            }

            foreach (var olderCapturedImageFile in olderCapturedImageFiles)
            {
                if (olderCapturedImageFile.Name.EndsWith(IMAGE_CAPTURE_FILE_NAME_SUFFIX))
                {
                    olderCapturedImageFile.Delete();
                }
            }
        }
    }
}
