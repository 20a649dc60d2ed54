/*
 * Starts a CommandHost from a settings file, prints one line per loaded library, then feeds each
 * non-blank console line to Execute until input ends.
 */
using System.IO;

namespace AceHost
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            // Defaults to settings.json beside the program when no path is given.
            var settings = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "settings.json");
            using var host = CommandHost.FromFile(settings, Console.WriteLine);
            foreach (var library in host.Host.Libraries)
            {
                // Built by concatenation, so a library name holding a quote would break the JSON.
                Console.WriteLine("{\"loaded\":\"" + library.Name + "\"}");
            }

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                // Blank lines are skipped; the loop ends when input closes, and the using
                // declaration then disposes the host.
                if (line.Trim().Length > 0)
                {
                    host.Execute(line);
                }
            }
        }
    }
}
