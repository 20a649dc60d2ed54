namespace ElvaLor.Client.Native.Messaging
{
    public abstract class AbstractMessageProcessingActionService<TBody> : Ace.Messaging.AbstractMessageProcessingActionService where TBody : class
    {
        protected readonly Ace.IObjectSerialiser ObjectSerialiser;

        private TBody _requestBody;
        private object _rawRequestBody;
        protected new TBody RequestBody
        {
            get
            {
                // The body is deserialised on first access for each message and then reused. If the
                // result is not a TBody, the field stays null and each access deserialises again.
                if (_requestBody == null || _rawRequestBody != base.RequestBody)
                {
                    _rawRequestBody = base.RequestBody;
                    _requestBody = this.ObjectSerialiser.Deserialise(typeof(TBody), base.RequestBody.ToString()) as TBody;
                }
                return _requestBody;
            }
        }

        protected AbstractMessageProcessingActionService(Ace.IObjectSerialiser objectSerialiser)
        {
            this.ObjectSerialiser = objectSerialiser;
        }
    }
}
