using System;
using System.Collections.Generic;
using Ace.Core.Interactions;
using Ace.Core.Services;

namespace ElvaLor.Client.Services
{
    /// <summary>
    /// Defines the <see cref="IDownloadOnDemandResourceBundleActionServiceBroker" />.
    /// </summary>
    public interface IDownloadOnDemandResourceBundleActionServiceBroker: IBroker, IDisposable, IInteractionObservable
    {
        /// <summary>
        /// The StartDownload.
        /// </summary>
        /// <param name="bundleName">The bundleName<see cref="string"/>.</param>
        /// <param name="reportProgress">The reportProgress<see cref="bool"/>.</param>
        /// <param name="bundleDependencies">The bundleDependencies<see cref="List{string}"/>.</param>
        void StartDownload(string bundleName, bool reportProgress, List< string > bundleDependencies = null);
    }
}
