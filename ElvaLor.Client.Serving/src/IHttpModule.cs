using System.Threading.Tasks;

namespace ElvaLor.Client.Serving
{
    public interface IHttpModule
    {
        /// <summary>
        /// Returns <c>true</c> if the module answered the request, <c>false</c> to let the next
        /// handler have it.
        /// </summary>
        Task<bool> HandleRequestAsync(IHttpRequest request, IHttpResponse response);
    }
}
