/*
 * Splits WebView file picking into three steps. The first builds a document-open intent and camera
 * intents, the second wraps them in one chooser, and the third reports the activity result to the
 * file path callback.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Webkit;
using Results = Android.App.Result;

namespace ElvaLor.Client.Launcher.Droid.Brokers
{
    public interface IFileSelectionBroker
    {
        /// <summary>
        /// Returns both the document intent and the camera intent list through out parameters, in
        /// the form CreateIntentChooser accepts.
        /// </summary>
        void CreateFileSelectionIntents(
            ISet<string> acceptedMimeTypes,
            bool allowMultiple,
            out Intent openDocumentIntent,
            out IList<Intent> imageCaptureIntents);

        Intent CreateIntentChooser(Intent openDocumentIntent, IList<Intent> imageCaptureIntents);

        void NotifyResult(Results resultCode, Intent data, IValueCallback filePathCallback);
    }
}
