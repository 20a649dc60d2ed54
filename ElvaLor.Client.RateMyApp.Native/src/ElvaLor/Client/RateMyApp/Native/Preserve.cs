/*
 * Empty class marked ScriptImport; it declares no members or behaviour.
 */
using System.Runtime.CompilerServices;

namespace ElvaLor.Client.RateMyApp.Native
{
    [ScriptImport]
    public class Preserve
    {
    }
}
