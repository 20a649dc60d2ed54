using ElvaLor.Client.Logic.RateMyApp;
using ElvaLor.Client.Logic.RateMyApp.Enums;
using ElvaLor.Client.Logic.RateMyApp.Models;
using Ace;
using ElvaLor.Client.Native.Messaging;
using Ace.Library.Build.CompilerServices.Attributes.Actions;
using Microsoft.Extensions.DependencyInjection;
using Resources;

namespace ElvaLor.Client.RateMyApp.Messaging
{
    [RegisterActionService("RequestAppRatingMessageProcessingActionService", "39OODD")]
    public sealed class RequestAppRatingMessageProcessingActionService : AbstractMessageProcessingActionService<RequestAppRatingMessageModel>
    {
        private readonly IAppRatingBroker _appRatingBroker;

        public RequestAppRatingMessageProcessingActionService(Ace.IObjectSerialiser objectSerialiser, IAppRatingBroker appRatingBroker) : base(objectSerialiser)
        {
            _appRatingBroker = appRatingBroker;
        }

        protected override void ProcessMessage()
        {
            // With no broker resolved, the request is answered with error 1112 rather than an
            // exception.
            if (_appRatingBroker == null)
            {
                this.SendErrorResponse(1112, StringTable.UnavailableErrorMessage());
                return;
            }
            
            // Only InApp is handled. Any other method, or a body that is not a rating request, gets
            // error 1113 with the method value formatted into the message.
            switch( RequestBody?.Method)
            {
                // Displays the native in app rate prompt
                case RateMyAppMethodEnum.InApp:
                    _appRatingBroker.RequestInAppRating();
                    break;

                default:
                    this.SendErrorResponse(1113, string.Format(StringTable.InvalidMethodFormat(), this.RequestBody?.Method));
                    // Returns here so that no success response follows the error.
                    return;
            }

            // Success carries no payload and is sent only after the prompt has been requested.
            this.SendSuccessResponse(null);
        }
    }
}
