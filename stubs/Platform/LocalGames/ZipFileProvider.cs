// Stand-in for the native app's zip-backed file provider: serves the entries under a mount path
// of one or more zip files; the first zip that holds a path wins.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Primitives;

namespace Platform
{
    public class ZipFileProvider : IFileProvider
    {
        private readonly string mountPath;
        private readonly List<string> zips;

        public ZipFileProvider(string mountPath, List<string> zips)
        {
            this.mountPath = (mountPath ?? string.Empty).Trim('/');
            this.zips = zips;
        }

        public IFileInfo GetFileInfo(string subpath)
        {
            var name = EntryName(subpath);
            return Entries().FirstOrDefault(e => e.FullName == name) ?? (IFileInfo)new NotFoundFileInfo(subpath);
        }

        public IDirectoryContents GetDirectoryContents(string subpath)
        {
            var prefix = EntryName(subpath).TrimEnd('/');
            prefix = prefix.Length == 0 ? prefix : prefix + "/";
            var entries = Entries().Where(e => e.FullName.StartsWith(prefix)).ToList();
            return entries.Count == 0
                ? NotFoundDirectoryContents.Singleton
                : new Contents(entries.Where(e => e.FullName.IndexOf('/', prefix.Length) < 0).ToList());
        }

        public IChangeToken Watch(string filter)
        {
            return NullChangeToken.Singleton;
        }

        private string EntryName(string subpath)
        {
            return (mountPath + "/" + (subpath ?? string.Empty).Replace('\\', '/').TrimStart('/')).TrimStart('/');
        }

        private IEnumerable<ZipEntryInfo> Entries()
        {
            foreach (var zip in zips)
            {
                using var archive = ZipFile.OpenRead(zip);
                foreach (var entry in archive.Entries.Where(e => e.Name.Length > 0).ToList())
                {
                    yield return new ZipEntryInfo(zip, entry);
                }
            }
        }

        private sealed class ZipEntryInfo : IFileInfo
        {
            private readonly string zip;

            public ZipEntryInfo(string zip, ZipArchiveEntry entry)
            {
                this.zip = zip;
                FullName = entry.FullName;
                Name = entry.Name;
                Length = entry.Length;
                LastModified = entry.LastWriteTime;
            }

            public string FullName { get; }
            public bool Exists => true;
            public long Length { get; }
            public string PhysicalPath => null;
            public string Name { get; }
            public DateTimeOffset LastModified { get; }
            public bool IsDirectory => false;

            public Stream CreateReadStream()
            {
                using var archive = ZipFile.OpenRead(zip);
                using var entry = archive.GetEntry(FullName).Open();
                var copy = new MemoryStream();
                entry.CopyTo(copy);
                copy.Position = 0;
                return copy;
            }
        }

        private sealed class Contents : IDirectoryContents
        {
            private readonly List<ZipEntryInfo> files;

            public Contents(List<ZipEntryInfo> files)
            {
                this.files = files;
            }

            public bool Exists => true;

            public IEnumerator<IFileInfo> GetEnumerator() => files.GetEnumerator();

            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }
    }
}
