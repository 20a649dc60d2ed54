/*
 * Per-game message record holding the bundle's name, version and byte size, the game's view data
 * and availability, and a state. Its fields line up with the parameters of IBundledGamesProxy's
 * CreateBundle, SetBundledGameViewData and SetBundledGameAvailability.
 */
using System;
using ElvaLor.Client.Logic.Enums;

namespace ElvaLor.Client.Model.Messaging
{
    public class BundledGameMessageModel
    {
        [ScriptName(PreserveCase = true)]
        public string GameCName;
        [ScriptName(PreserveCase = true)]
        public string BundleName;
        [ScriptName(PreserveCase = true)]
        public string Version;
        [ScriptName(PreserveCase = true)]
        public int SizeInBytes;

        [ScriptName(PreserveCase = true)]
        public string DisplayName;
        [ScriptName(PreserveCase = true)]
        public string BackgroundImage;

        [ScriptName(PreserveCase = true)]
        public bool Available;

        [ScriptName(PreserveCase = true)]
        public BundledGameStateEnum BundledGameStatus;
    }
}
