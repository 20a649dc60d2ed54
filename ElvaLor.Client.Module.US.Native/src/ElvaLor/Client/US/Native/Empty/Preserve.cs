/*
 * Declares an empty Preserve class, marked ScriptImport, with no members.
 */
using System.Runtime.CompilerServices;

namespace ElvaLor.Client.US.Native.Empty
{
	[ScriptImport]
	public class Preserve
	{
	}
}
