/*
 * Read-only view of one bundle: its name, version, size in bytes, install progress as a
 * percentage, state and install flags.
 */
using System;
using ElvaLor.Client.Logic.Enums;

namespace ElvaLor.Client.Logic.Bundles
{
    public interface IBundleModel
    {
        double InstallProgressInPercentages { get; }
        string Name { get; }
        string Version { get; }
        int SizeInBytes { get; }
        bool IsMultiGames { get; }
        bool IsInstalled { get; }
        bool IsInstalling { get; }
        bool RequiresUpdate { get; }
        BundledGameStateEnum State { get; }
    }
}
