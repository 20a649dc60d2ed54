/*
 * Forwards Ceen's per-request completion callback to the Ace logger under a fixed name. A request
 * that ended with an exception becomes one error entry holding the path, the exception message and
 * the stack trace. Any other request becomes an info entry in combined log format. Nothing is
 * awaited, and the returned task is already complete.
 */
namespace CeenBridge
{
    using System;
    using System.IO;
    using System.Threading.Tasks;
    using global::Ceen;
    using global::Ceen.Httpd.Logging;
    using global::Resources;
    using ILogger = Ace.Logging.ILogger;

    internal class CeenLoggerAdapter : global::Ceen.ILogger
    {
        /// <summary>
        /// Shared by all adapters and used here only to format lines through GetCombinedLogLine;
        /// nothing in this class reads the memory stream it is given.
        /// </summary>
        private static readonly CLFLogger _combinedLogFormatter = new CLFLogger(new MemoryStream(), true, true);
        private readonly string _name;
        private readonly ILogger _logger;

        public CeenLoggerAdapter(string name, ILogger logger)
        {
            _name = name;
            _logger = logger;
        }

        public Task LogRequestCompletedAsync(IHttpContext context, Exception ex, DateTime started, TimeSpan duration)
        {
            if (ex != null)
            {
                _logger.Error(StringTable.FailedRequestLogPrefix() + context.Request.Path + StringTable.FailedRequestMessageSeparator() + ex.Message + StringTable.FailedRequestStackTraceSeparator() + ex.StackTrace, _name);
            }
            else
            {
                var log = _combinedLogFormatter.GetCombinedLogLine(context, ex, started, duration);
                _logger.Info(log, _name);
            }

            return Task.CompletedTask;
        }
    }
}
