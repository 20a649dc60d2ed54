namespace ElvaLor.Services.Client.ClientLib.Requests {
    /// <summary>
    /// Base of the requests the client sends to the operator's backend.
    /// </summary>
    public class BrandRequest {
    }
}
