/*
 * An empty class with a parameterless constructor, marked ScriptImport.
 */
using System.Runtime.CompilerServices;

namespace ElvaLor.Client.LocalGames.Native
{
    [ScriptImport]
    public class Preserve
    {
        public Preserve()
        {

        }
    }
}
