using System;
using Com.Salesforce.Marketingcloud.Sfmcsdk;
using Com.Salesforce.Marketingcloud.Sfmcsdk.Modules.Push;

namespace ElvaLor.Client.Launcher.Droid.Push
{
	/// <summary>
	/// Runs an action with the SDK and its push module once both are ready.
	/// </summary>
	public static class SFMCSdkUtils
	{
		public static void RequestPushModuleWithAction(Action<SFMCSdk, PushModuleInterface> action)
		{
			SFMCSdk.RequestSdk(new SalesforceDelegateFunction<SFMCSdk>(sdk =>
			{
				var listener = new PushModuleReadyListener();
				listener.PushModuleReady += (sender, module) => action(sdk, module);
				sdk.Mp(listener);
			}));
		}
	}
}
