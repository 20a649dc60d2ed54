/*
 * Declares two identical empty Preserve classes marked ScriptImport, one in each of two LocalGames
 * namespaces; neither holds state or behaviour.
 */
#region using

using System.Runtime.CompilerServices;

#endregion

namespace ElvaLor.Client.LocalGames
{
    #region Preserve

    [ScriptImport]
    public class Preserve
    {
        public Preserve()
        {
        }
    }

    #endregion
}

namespace ElvaLor.Client.Module.LocalGames
{
    #region Preserve

    [ScriptImport]
    public class Preserve
    {
        public Preserve()
        {
        }
    }

    #endregion
}
