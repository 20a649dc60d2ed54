/*
 * Bridges the SDK's module-ready callback to a .NET event. It raises PushModuleReady only when the
 * module given is a push module, and does nothing when there are no subscribers.
 */
using System;
using Com.Salesforce.Marketingcloud.Sfmcsdk.Modules;
using Com.Salesforce.Marketingcloud.Sfmcsdk.Modules.Push;

namespace ElvaLor.Client.Launcher.Droid.Push
{
	internal class PushModuleReadyListener :
		Java.Lang.Object, IPushModuleReadyListener
	{
		public EventHandler<PushModuleInterface> PushModuleReady;

		public void Ready(PushModuleInterface module)
		{
			PushModuleReady?.Invoke(this, module);
		}

		public void Ready(IModuleInterface module)
		{
			if(module is PushModuleInterface pushModule)
			{
				this.Ready(pushModule);
			}
		}
	}
}
