/*
 * Defines an exception type for the serving code, with the usual constructors: empty, message
 * only, message with an inner cause, and serialization.
 */
using System;
using System.Runtime.Serialization;

namespace ElvaLor.Client.Serving
{
    [Serializable]
    public class LocalWebServerException : Exception
    {
        public LocalWebServerException()
        {
        }

        public LocalWebServerException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// The inner exception keeps the underlying cause.
        /// </summary>
        public LocalWebServerException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Works with the Serializable attribute to rebuild the exception from serialized data.
        /// </summary>
        protected LocalWebServerException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        {
        }
    }
}
