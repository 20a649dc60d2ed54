using Ace.Logging;
using Android.Util;

namespace ElvaLor.Client.Launcher.Droid
{
    /// <summary>
    /// Writes Ace log lines to the device log, tagged with the logger's name.
    /// </summary>
    public class AndroidLogger : ILogger
    {
        public void Info(string message, string name)
        {
            Log.Info(name, message);
        }

        public void Warn(string message, string name)
        {
            Log.Warn(name, message);
        }

        public void Error(string message, string name)
        {
            Log.Error(name, message);
        }
    }
}
