/*
 * Empty class marked ScriptImport, with no members or behaviour.
 */
using System.Runtime.CompilerServices;

namespace ElvaLor.Client.RateMyApp {
    [ScriptImport]
    public class Preserve {
    }
}
