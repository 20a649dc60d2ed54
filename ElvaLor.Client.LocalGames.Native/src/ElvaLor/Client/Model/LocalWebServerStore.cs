/*
 * Maps game CNames to their server info and lifetime token source, with every access taken under a
 * lock on the dictionary.
 */
using System.Collections.Generic;
using System.Threading;
using ElvaLor.Client.Serving.Model;

namespace ElvaLor.Client.Model
{
    /// <summary>
    /// Records each running local game server: its address and the token source that stops it.
    /// </summary>
    public class LocalWebServerStore : ILocalWebServerInfoProvider
    {
        readonly Dictionary<string, KeyValuePair<LocalWebServerInfoModel, CancellationTokenSource>> servers = new Dictionary<string, KeyValuePair<LocalWebServerInfoModel, CancellationTokenSource>>();

        public LocalWebServerInfoModel GetInfo(string gameCName)
        {
            lock (servers)
            {
                // A null name returns null up front, since dictionary lookups do not accept null
                // keys.
                return gameCName != null && servers.TryGetValue(gameCName, out var server) ? server.Key : null;
            }
        }

        public void Add(string gameCName, LocalWebServerInfoModel info, CancellationTokenSource serverLifetime)
        {
            lock (servers)
            {
                // Adding under a name already present replaces its entry.
                servers[gameCName] = new KeyValuePair<LocalWebServerInfoModel, CancellationTokenSource>(info, serverLifetime);
            }
        }

        /// <summary>
        /// Stops the game's server; false when none runs for it.
        /// </summary>
        public bool Stop(string gameCName)
        {
            KeyValuePair<LocalWebServerInfoModel, CancellationTokenSource> server;
            lock (servers)
            {
                // Null is rejected before Remove, which does not accept null keys; the entry
                // leaves the map under the lock.
                if (gameCName == null || !servers.Remove(gameCName, out server))
                {
                    return false;
                }
            }

            // Cancel and Dispose run outside the lock, so the callbacks that Cancel runs do not
            // execute while the lock is held.
            server.Value.Cancel();
            server.Value.Dispose();
            return true;
        }
    }
}
