/*
 * Tracks one resource bundle through a small state machine: StartDownload moves it to Downloading,
 * then OnDownloadFinished or OnDownloadFailed set Downloaded or Pending, StartSaving moves it to
 * Saving, and AssignSavedContent attaches stored content and marks it Saved. RemoveSavedContent
 * releases that content and returns the bundle to Pending. Equality and hashing use only name and
 * version, so instances in different states compare equal.
 */
using System;
using System.Collections.Generic;

namespace ElvaLor.Client.Model
{
    public class ResourceBundle : IResourceBundle, IEquatable<ResourceBundle>
    {
        private ISavedResourceBundleContent m_savedContent;

        private readonly string m_bundleName;
        private readonly string m_version;
        private readonly int m_sizeInBytes;
        private readonly List<string> m_bundleDependencies;

        private ResourceBundleStateEnum m_state;

        public string BundleName { get => m_bundleName; }
        public string Version { get => m_version; }
        public int SizeInBytes { get => m_sizeInBytes; }
        public List<string> BundleDependencies { get => m_bundleDependencies; }

        public ResourceBundleStateEnum State
        {
            get => m_state;
            private set => m_state = value;
        }
        public bool IsDownloaded => State == ResourceBundleStateEnum.Downloaded;
        public bool IsSaved => State == ResourceBundleStateEnum.Saved;
        /// <summary>
        /// False whenever no saved content is attached, even if State is Saved, and false once the
        /// saved copy's version differs from this bundle's version.
        /// </summary>
        public bool IsUpToDate => m_savedContent != null && m_savedContent.Version == Version;

        public ResourceBundle(string name, string version, int sizeInBytes, List<string> bundleDependencies)
        {
            m_bundleName = name;
            m_version = version;
            m_sizeInBytes = sizeInBytes;
            m_bundleDependencies = bundleDependencies;
        }

        public void StartDownload()
        {
            // Only an already Downloaded bundle is skipped; from any other state, Saved included,
            // it moves to Downloading.
            if (IsDownloaded)
            {
                return;
            }
            State = ResourceBundleStateEnum.Downloading;
        }

        public void StartSaving()
        {
            if (IsSaved)
            {
                return;
            }
            State = ResourceBundleStateEnum.Saving;
        }

        public void AssignSavedContent(ISavedResourceBundleContent savedContent)
        {
            m_savedContent = savedContent;
            State = ResourceBundleStateEnum.Saved;
        }

        public void RemoveSavedContent()
        {
            // The null-conditional dispose lets this run when nothing was ever saved.
            State = ResourceBundleStateEnum.Pending;
            m_savedContent?.Dispose();
            m_savedContent = null;
        }

        public void OnDownloadFinished()
        {
            State = ResourceBundleStateEnum.Downloaded;
        }

        public void OnDownloadFailed()
        {
            State = ResourceBundleStateEnum.Pending;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ResourceBundle);
        }

        /// <summary>
        /// State and saved content are ignored, so a bundle keeps the same identity as it moves
        /// between states.
        /// </summary>
        public bool Equals(ResourceBundle other)
        {
            return other != null && BundleName == other.BundleName && Version == other.Version;
        }

        public override int GetHashCode()
        {
            // Both strings feed the hash, matching Equals; the default comparer hashes a null
            // string to 0.
            var hashCode = -1110457011;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(BundleName);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Version);
            return hashCode;
        }
    }
}
