/*
 * Wraps an ElvaLor HTTP module as a Ceen module. Each call wraps Ceen's request and response in
 * new adapters and passes them to the module. The module's boolean result tells Ceen whether the
 * request was handled or should move on to the next route.
 */
namespace CeenBridge
{
    using System.Threading.Tasks;
    using ElvaLor.Client.Serving;

    internal class HttpModuleAdapter : global::Ceen.IHttpModule
    {
        private readonly IHttpModule _module;

        public HttpModuleAdapter(IHttpModule module)
        {
            _module = module;
        }

        /// <summary>
        /// Returns <c>true</c> if the request has been handled
        /// </summary>
        /// <returns>The async task.</returns>
        /// <param name="context">Context.</param>
        public async Task<bool> HandleAsync(global::Ceen.IHttpContext context) => await _module.HandleRequestAsync(this.GetRequest(context.Request), this.GetResponse(context.Response));

        /// <summary>
        /// A new adapter is created per call, so no state is carried between requests.
        /// </summary>
        private IHttpResponse GetResponse(global::Ceen.IHttpResponse response) => new HttpResponseAdapter(response);

        private IHttpRequest GetRequest(global::Ceen.IHttpRequest request) => new HttpRequestAdapter(request);
    }
}
