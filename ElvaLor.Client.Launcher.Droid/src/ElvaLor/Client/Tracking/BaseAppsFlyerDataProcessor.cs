using System.Collections.Generic;

namespace ElvaLor.Client.Tracking
{
	/// <summary>
	/// Reads AppsFlyer's conversion data.
	/// </summary>
	public abstract class BaseAppsFlyerDataProcessor
	{
		public abstract bool IsFirstLaunch(IDictionary<string, string> data);
	}
}
