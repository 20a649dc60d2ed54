namespace CeenBridge
{
    using System;
    using System.IO;
    using System.Threading.Tasks;
    using global::Ceen;
    using global::Ceen.Httpd.Logging;
    using global::Resources;
    using ILogger = Ace.Logging.ILogger;

    /// <summary>
    /// Sends Ceen request logs to the application logger under a fixed name.
    /// </summary>
    internal class CeenLoggerAdapter : global::Ceen.ILogger
    {
        /// <summary>
        /// Used only to format combined log lines; what it writes to its stream is never read.
        /// </summary>
        private static readonly CLFLogger _logger = new CLFLogger(new MemoryStream(), true, true);
        private readonly string _name;
        private readonly ILogger _logger1;

        public CeenLoggerAdapter(string name, ILogger logger)
        {
            _name = name;
            _logger1 = logger;
        }

        public Task LogRequestCompletedAsync(IHttpContext context, Exception ex, DateTime started, TimeSpan duration)
        {
            // Failed requests log path, message and stack trace as errors; successful ones log a
            // combined log line as info.
            if (ex != null)
            {
                _logger1.Error(StringTable.GetCachedText6() + context.Request.Path + StringTable.GetCachedText7() + ex.Message + StringTable.GetCachedText8() + ex.StackTrace, _name);
            }
            else
            {
                var log = _logger.GetCombinedLogLine(context, ex, started, duration);
                _logger1.Info(log, _name);
            }

            return Task.CompletedTask;
        }
    }
}
