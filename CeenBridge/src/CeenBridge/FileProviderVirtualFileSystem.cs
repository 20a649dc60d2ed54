/*
 * Lets Ceen's FileHandler read files through an IFileProvider. Each method makes one synchronous
 * provider lookup and wraps its result in an already completed task.
 */
namespace CeenBridge
{
    using System.IO;
    using System.Threading.Tasks;
    using global::Ceen.Httpd.Handler;
    using Microsoft.Extensions.FileProviders;

    internal class FileProviderVirtualFileSystem : FileHandler.IVirtualFileSystem
    {
        IFileProvider fs;

        public FileProviderVirtualFileSystem(IFileProvider fs)
        {
            this.fs = fs;
        }

        public Task<bool> FileExistsAsync(string path)
        {
            return Task.FromResult(this.fs.GetFileInfo(path).Exists);
        }

        public Task<bool> FolderExistsAsync(string path)
        {
            return Task.FromResult(this.fs.GetDirectoryContents(path).Exists);
        }

        public Task<System.DateTime> GetLastFileWriteTimeUtcAsync(string path)
        {
            return Task.FromResult(this.fs.GetFileInfo(path).LastModified.UtcDateTime);
        }

        public Task<string> GetMimeTypePathAsync(string path)
        {
            // The path is returned unchanged, so the MIME lookup in CeenWebServer works from the
            // requested file name itself.
            return Task.FromResult(path);
        }

        public Task<Stream> OpenReadAsync(string path)
        {
            // Each call looks the file up again and opens a new stream, which the caller owns and
            // must dispose.
            return Task.FromResult(this.fs.GetFileInfo(path).CreateReadStream());
        }
    }
}
