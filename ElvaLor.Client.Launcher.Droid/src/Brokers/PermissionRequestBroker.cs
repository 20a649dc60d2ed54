/*
 * Answers a WebView permission request for camera and microphone by asking the permission broker
 * for the matching Android permissions. A request is denied outright when it is empty or names any
 * other resource. The request is granted only once every requested resource has been approved,
 * while a single denial denies it all. Both outcomes empty the tracking set, so the request is
 * answered once.
 */
using System.Collections.Generic;
using Ace;
using Android.Webkit;
using Enumerable = System.Linq.Enumerable;

namespace ElvaLor.Client.Launcher.Droid.Brokers
{
    public class PermissionRequestBroker
    {
        static readonly string[] supportedResources = new[]
        {
            PermissionRequest.ResourceVideoCapture,
            PermissionRequest.ResourceAudioCapture
        };
        readonly PermissionRequest permissionRequest;
        /// <summary>
        /// Resources still awaiting approval; each grant removes its resource, and the full request
        /// is granted when the set becomes empty.
        /// </summary>
        readonly HashSet<string> resourcesRequested;

        public PermissionRequestBroker(PermissionRequest permissionRequest)
        {
            this.permissionRequest = permissionRequest;
            resourcesRequested = new HashSet<string>(permissionRequest.GetResources());
        }

        public void Process(IAndroidWebViewPermissionsBroker androidWebViewPermissionsBroker)
        {
            if (!IsValid())
            {
                permissionRequest.Deny();
                return;
            }

            // Video and audio can both be requested, giving two separate permission requests whose
            // callbacks each update the shared set.
            if (resourcesRequested.Contains(PermissionRequest.ResourceVideoCapture))
            {
                androidWebViewPermissionsBroker.RequestPermission(Android.Manifest.Permission.Camera, 
                    () => Grant(PermissionRequest.ResourceVideoCapture), Deny);
            }

            if (resourcesRequested.Contains(PermissionRequest.ResourceAudioCapture))
            {
                androidWebViewPermissionsBroker.RequestPermission(Android.Manifest.Permission.RecordAudio,
                    () => Grant(PermissionRequest.ResourceAudioCapture), Deny);
            }
        }
        
        bool IsValid()
        {
            var resources = permissionRequest.GetResources();
            if (resources.Length == 0)
            {
                return false;
            }

            foreach (var resource in resources)
            {
                if (!ArrayUtils.Contains(supportedResources, resource))
                {
                    return false;
                }    
            }

            return true;
        }

        /// <summary>
        /// Example: with video and audio requested, granting video leaves audio in the set and
        /// returns. Granting audio then empties the set and grants every originally requested
        /// resource.
        /// </summary>
        void Grant(params string[] resources)
        {
            // An empty set means the request was already answered, so a late grant after a denial
            // does nothing.
            if (resourcesRequested.Count == 0)
            {
                return;
            }
                
            foreach (var resource in resources)
            {
                resourcesRequested.Remove(resource);    
            }

            if (resourcesRequested.Count > 0)
            {
                return;
            }
            
            permissionRequest.Grant(permissionRequest.GetResources());
        }

        void Deny() 
        {
            // The request is answered once: after a denial or a full grant the set is empty.
            if (resourcesRequested.Count == 0)
            {
                return;
            }

            resourcesRequested.Clear();
            permissionRequest.Deny();
        }
    }
}
