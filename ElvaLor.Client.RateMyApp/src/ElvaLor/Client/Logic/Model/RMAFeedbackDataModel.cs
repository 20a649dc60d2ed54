/*
 * Request model that adds the feedback text and the screen width and height to BrandRequest's
 * fields, each kept under its own name.
 */
using ElvaLor.Services.Client.ClientLib.Requests;

namespace ElvaLor.Client.Logic.Model {
    public class RMAFeedbackDataModel : BrandRequest {
        [ScriptName(PreserveName = true)]
        public string feedbackText;

        [ScriptName(PreserveName = true)]
        public int resolutionWidth;

        [ScriptName(PreserveName = true)]
        public int resolutionHeight;
    }
}
