/*
 * Reads the install attribution data and reports a first launch only when its "is_first_launch"
 * entry parses as the boolean true.
 */
using System.Collections.Generic;
using ElvaLor.Client.Tracking;

namespace ElvaLor.Client.Launcher.Droid.Appsflyer
{
	public class AppsFlyerDataProcessor : BaseAppsFlyerDataProcessor
	{
        public override bool IsFirstLaunch(IDictionary<string, string>? data)
        {
            return data != null && data.TryGetValue("is_first_launch", out var value) && !string.IsNullOrEmpty(value) && bool.TryParse(value, out var result) && result;
        }
	}
}
