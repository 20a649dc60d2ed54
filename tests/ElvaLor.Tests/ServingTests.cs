/*
 * Tests the CeenBridge web server: its registration as one shared instance, static files with
 * content type and Last-Modified, custom modules that handle or decline requests, logging of
 * requests and failures, and shutdown when the token is cancelled. Each test instance owns a
 * TestHost, a cancellation source, an HttpClient and a temporary folder. Serve picks a loopback
 * port, builds WebServerSettings over the folder with any modules, and starts the server with the
 * token, after which Get sends requests to that port. Dispose cancels the token before disposing
 * the client and host and deleting the folder. Log lines are polled because they arrive while
 * requests are served.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using ElvaLor.Client.Serving;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.FileProviders.Physical;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ElvaLor.Tests
{
    public sealed class ServingTests : IDisposable
    {
        private readonly TestHost host = new TestHost("CeenBridge");
        private readonly CancellationTokenSource stop = new CancellationTokenSource();
        /// <summary>
        /// Redirects and cookies are turned off so the raw Location and Set-Cookie headers reach
        /// the assertions.
        /// </summary>
        private readonly HttpClient client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = false });
        private readonly string folder = Directory.CreateTempSubdirectory().FullName;
        /// <summary>
        /// Set by Serve; every request built by Get uses it.
        /// </summary>
        private int port;

        [Fact]
        public void CeenBridgeLoadsWithOneSharedWebServer()
        {
            var server = host.Services.GetRequiredService<IWebServer>();
            Assert.Equal("CeenWebServer", server.GetType().Name);
            // Resolving twice gives the same instance.
            Assert.Same(server, host.Services.GetRequiredService<IWebServer>());
        }

        [Fact]
        public async Task ServesFilesWithTheirContentTypeAndMissingGives404()
        {
            Serve();
            var mimeTypes = host.Services.GetRequiredService<IMimeTypeMap>();
            var names = new[] { "index.html", "app.js", "site.css", "logo.png" };
            // The four extensions map to four distinct types, so a file served with the wrong type
            // would be caught.
            Assert.Equal(4, names.Select(n => mimeTypes.GetMimeType(Path.GetExtension(n))).Distinct().Count());
            var written = new DateTimeOffset(2026, 3, 1, 11, 53, 20, TimeSpan.Zero);
            foreach (var name in names)
            {
                // Four fixed bytes followed by the name's first character, so every file has
                // different content.
                var bytes = new byte[] { 137, 80, 78, 71, (byte)name[0] };
                File.WriteAllBytes(Path.Combine(folder, name), bytes);
                // The write time is a known UTC instant. The provider reports it at +02:00, and
                // DateTimeOffset equality compares instants, so the header must still equal it.
                File.SetLastWriteTimeUtc(Path.Combine(folder, name), written.UtcDateTime);
                var response = await Get("/" + name);
                Assert.Equal(bytes, await response.Content.ReadAsByteArrayAsync());
                // StartsWith allows parameters such as a charset after the media type.
                Assert.StartsWith(mimeTypes.GetMimeType(Path.GetExtension(name)), response.Content.Headers.ContentType.ToString());
                Assert.Equal(written, response.Content.Headers.LastModified);
            }

            Assert.Equal(HttpStatusCode.NotFound, (await Get("/missing.html")).StatusCode);
        }

        [Fact]
        public async Task ModuleThatHandlesAnswersAndOneThatDeclinesFallsThrough()
        {
            File.WriteAllText(Path.Combine(folder, "page.html"), "file");
            // The module redirects /go and answers /api, and returns false for every other path,
            // so page.html falls through to the folder's files.
            Serve(new Module((request, response) =>
            {
                if (request.Url == "/go")
                {
                    response.Redirect("/page.html");
                    return true;
                }

                if (request.Url != "/api")
                {
                    return false;
                }

                response.SetStatusCode(201);
                response.SetHeader("X-Test", request.Query["q"]);
                response.SetCookie(new Cookie("sid", "42", "/"));
                response.SetCookie(new Cookie("keep", "1", "/") { Expires = new DateTime(2030, 1, 1, 0, 0, 0, DateTimeKind.Utc) });
                response.SetJsonBody("{\"ok\":true}");
                return true;
            }));

            // The query value q=7 ends up echoed in the X-Test header.
            var answer = await Get("/api?q=7");
            Assert.Equal(HttpStatusCode.Created, answer.StatusCode);
            Assert.Equal("7", answer.Headers.GetValues("X-Test").Single());
            var cookies = answer.Headers.GetValues("Set-Cookie").ToList();
            // Cookies come back in the order they were set: the session cookie has no Expires, the
            // dated one has it in HTTP date form.
            Assert.StartsWith("sid=42", cookies[0]);
            Assert.DoesNotContain("expires", cookies[0], StringComparison.OrdinalIgnoreCase);
            Assert.Contains("Expires=Tue, 01 Jan 2030", cookies[1]);
            Assert.True((bool)JObject.Parse(await answer.Content.ReadAsStringAsync())["ok"]);
            // Because redirects are not followed, the Location header can be read as written.
            Assert.Equal("/page.html", (await Get("/go")).Headers.Location.OriginalString);
            Assert.Equal("file", await (await Get("/page.html")).Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task RequestsAreLoggedUnderTheServerNameAndFailuresAsErrors()
        {
            File.WriteAllText(Path.Combine(folder, "ok.html"), "ok");
            // Only /fail throws; every other path is declined and served from the folder.
            Serve(new Module((request, response) => request.Url == "/fail" ? throw new InvalidOperationException("boom") : false));
            await Get("/ok.html");
            await Get("/fail");
            // The logger name and message parts come from the server assembly's own string table.
            var name = Text("LoggerName");
            Assert.Contains(await Logged("info"), line => (string)line["name"] == name && ((string)line["message"]).Contains("/ok.html"));
            // Exactly one error line is logged, starting with the prefix, the path, the separator
            // and the exception message.
            var error = Assert.Single(await Logged("error"));
            Assert.Equal(name, (string)error["name"]);
            Assert.StartsWith(Text("FailedRequestLogPrefix") + "/fail" + Text("FailedRequestMessageSeparator") + "boom", (string)error["message"]);
        }

        [Fact]
        public async Task CancellingTheTokenStopsTheServer()
        {
            Serve();
            Assert.Equal(HttpStatusCode.NotFound, (await Get("/none")).StatusCode);
            // After cancelling, the port is polled up to 50 times at 100 ms, about 5 seconds,
            // until connections are refused.
            stop.Cancel();
            for (var attempt = 0; attempt < 50 && Answers(); attempt++)
            {
                await Task.Delay(100);
            }

            Assert.False(Answers());
        }

        public void Dispose()
        {
            // Cancels first, so a server started by Serve is told to stop before the client and
            // host are disposed and the folder is deleted.
            stop.Cancel();
            client.Dispose();
            host.Dispose();
            Directory.Delete(folder, true);
        }

        private void Serve(params IHttpModule[] modules)
        {
            // Binding port 0 lets the system choose a free loopback port, which is read and then
            // released for the server.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            var settings = new WebServerSettings { FileProvider = new EastOfUtcFileProvider(folder), Port = port };
            foreach (var module in modules)
            {
                settings.HttpModules.Add(module);
            }

            // The server is started with the shared token that Dispose and the cancellation test
            // cancel.
            host.Services.GetRequiredService<IWebServer>().Serve(settings, stop.Token);
        }

        private Task<HttpResponseMessage> Get(string path) => client.GetAsync("http://127.0.0.1:" + port + path);

        /// <summary>
        /// Reports whether a TCP connection to the port succeeds; a refused connection returns
        /// false.
        /// </summary>
        private bool Answers()
        {
            try
            {
                using var socket = new TcpClient();
                socket.Connect(IPAddress.Loopback, port);
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        private async Task<JObject[]> Logged(string level)
        {
            // Waits up to 50 × 100 ms for any line at the level, checking a ToArray snapshot, then
            // filters under a lock on the list.
            for (var attempt = 0; attempt < 50 && !host.Lines.ToArray().Any(l => (string)l["log"] == level); attempt++)
            {
                await Task.Delay(100);
            }

            lock (host.Lines)
            {
                return host.Lines.Where(l => (string)l["log"] == level).ToArray();
            }
        }

        /// <summary>
        /// Finds the public getter on the server assembly's Resources.StringTable and invokes it
        /// with no target, as a static method.
        /// </summary>
        private string Text(string getter) => (string)host.Services.GetRequiredService<IWebServer>().GetType().Assembly.GetType("Resources.StringTable").GetMethod(getter).Invoke(null, null);

        /// <summary>The folder's files with their write times at +02:00, as a zip's entries carry them east of UTC.</summary>
        private sealed class EastOfUtcFileProvider : PhysicalFileProvider, IFileProvider
        {
            public EastOfUtcFileProvider(string root)
                : base(root)
            {
            }

            /// <summary>
            /// Reimplementing the interface method means callers going through IFileProvider get
            /// the shifted file info; the leading slash is trimmed so the path combines under Root.
            /// </summary>
            IFileInfo IFileProvider.GetFileInfo(string subpath) => new EastOfUtcFileInfo(new FileInfo(Path.Combine(Root, subpath.TrimStart('/'))));
        }

        private sealed class EastOfUtcFileInfo : PhysicalFileInfo, IFileInfo
        {
            public EastOfUtcFileInfo(FileInfo info)
                : base(info)
            {
            }

            /// <summary>
            /// Same instant at a +02:00 offset: 2026-03-01 11:53:20Z is reported as 13:53:20+02:00.
            /// </summary>
            DateTimeOffset IFileInfo.LastModified => LastModified.ToOffset(TimeSpan.FromHours(2));
        }

        /// <summary>
        /// Adapts a synchronous delegate to IHttpModule; returning true means handled, and false
        /// lets the request pass on.
        /// </summary>
        private sealed class Module : IHttpModule
        {
            private readonly Func<IHttpRequest, IHttpResponse, bool> handle;

            public Module(Func<IHttpRequest, IHttpResponse, bool> handle)
            {
                this.handle = handle;
            }

            public Task<bool> HandleRequestAsync(IHttpRequest request, IHttpResponse response) => Task.FromResult(handle(request, response));
        }
    }
}
