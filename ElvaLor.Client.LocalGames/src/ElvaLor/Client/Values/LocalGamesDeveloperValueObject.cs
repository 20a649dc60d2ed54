/*
 * Lowercase developer CName constants for local games support.
 */
using System;
using System.Runtime.CompilerServices;

namespace ElvaLor.Client.Values
{
    /// <summary>
    /// String consts for Developer CName for Local games support
    /// </summary>
    [ScriptImport]
    public static class LocalGamesDeveloperValueObject
    {
        /// <summary>
        /// Because these are const, their values are copied into calling code when it is built, so
        /// changing one requires rebuilding those callers.
        /// </summary>
        public const string DGC = "dgc";
        public const string MICROGAMING = "microgaming";
        public const string EVOLUTION = "evolutiongaming";
        public const string NETENT = "netentertainment";
        public const string IGT = "igt";
        public const string PRAGMATIC = "pragmaticplay";
        public const string PRAGMATIC_LIVE = "pragmaticplaylive";
        public const string BTG = "btg";
        public const string ONAIR = "on-air";
    }
}
