using System.Collections.Generic;

namespace ElvaLor.Client.Push
{
	/// <summary>
	/// Sets the player's attributes with the push service.
	/// </summary>
	public interface INativePushPlayerAttributesBroker
	{
		void SetAttribute(string name, string value);

		void SetAttributes(Dictionary<string, string> attributes);

		void SetSubscriberId(string subscriberId);
	}
}
