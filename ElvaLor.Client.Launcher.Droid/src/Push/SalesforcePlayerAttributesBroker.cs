/*
 * Writes contact attributes and the contact key to the push module's registration. Each call opens
 * its own editor and commits it inside the action passed to RequestPushModuleWithAction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Salesforce.Marketingcloud.Registration;
using Com.Salesforce.Marketingcloud.Sfmcsdk.Modules.Push;
using ElvaLor.Client.Push;

namespace ElvaLor.Client.Launcher.Droid.Push
{
	public class SalesforcePlayerAttributesBroker : INativePushPlayerAttributesBroker
	{
		private void HandleAttribute(Action<IRegistrationManagerEditor> updateAttribute)
		{
			SFMCSdkUtils.RequestPushModuleWithAction((s, mp) =>
			{
				var editor = mp.RegistrationManager.Edit();
				updateAttribute(editor);
				editor.Commit();
			});
		}

		public void SetAttribute(string name, string value)
		{
			if (name == null)
			{
				return;
			}

			this.HandleAttribute((editor) =>
			{
				// Clearing before setting replaces any existing value, and a null value is stored
				// as an empty string.
				editor.ClearAttribute(name);
				editor.SetAttribute(name, value ?? string.Empty);
			});
		}

		public void SetAttributes(Dictionary<string, string> attributes)
		{
			if (attributes == null)
			{
				return;
			}

			this.HandleAttribute((editor) =>
			{
				// All given keys are cleared and then set again within a single commit.
				editor.ClearAttributes(attributes.Keys.ToArray());

				foreach (var item in attributes)
				{
					editor.SetAttribute(item.Key, item.Value ?? string.Empty);
				}
			});
		}

		public void SetSubscriberId(string subscriberId)
		{
			this.HandleAttribute((editor) =>
			{
				editor.SetContactKey(subscriberId);
			});
		}
	}

}
