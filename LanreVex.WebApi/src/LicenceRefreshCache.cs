using System;
using System.Collections.Concurrent;

namespace LanreVex.WebApi
{
    /// <summary>
    /// Per domain, when the licence data was last refreshed; a domain needs a refresh when it has
    /// none recorded for today.
    /// </summary>
    public class LicenceRefreshCache : ILicenceRefreshCache
    {
        private readonly ConcurrentDictionary<string, DateTime> _refreshed = new ConcurrentDictionary<string, DateTime>();

        public DateTime? GetLastRefreshTime(string domain) =>
            _refreshed.TryGetValue(domain.ToUpper(), out var time) ? time : null;

        public bool IsRefreshRequired(string domain) => GetLastRefreshTime(domain)?.Date != DateTime.Today;

        public void UpdateLastRefreshed(string domain) => _refreshed[domain.ToUpper()] = DateTime.Now;
    }
}
