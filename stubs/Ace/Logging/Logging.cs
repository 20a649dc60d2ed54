// Stand-in for the Ace client framework's logging (not served): each line goes to whoever the
// host lets listen.
namespace Ace.Logging
{
    public interface ILogger
    {
        void Info(string message, string name);
        void Warn(string message, string name);
        void Error(string message, string name);
    }

    public class Logger : ILogger
    {
        /// <summary>Raised for each line: level, message and the logger's name.</summary>
        public event Action<string, string, string> LineLogged;

        public void Info(string message, string name) => LineLogged?.Invoke("info", message, name);

        public void Warn(string message, string name) => LineLogged?.Invoke("warn", message, name);

        public void Error(string message, string name) => LineLogged?.Invoke("error", message, name);
    }
}
