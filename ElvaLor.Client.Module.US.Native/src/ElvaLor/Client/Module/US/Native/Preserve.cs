/*
 * Declares an empty public Preserve class with no members.
 */
namespace ElvaLor.Client.Module.US.Native
{
	public class Preserve
	{
	}
}
