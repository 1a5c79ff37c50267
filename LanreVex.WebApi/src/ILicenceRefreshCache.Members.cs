/*
 * Tracks licence refresh times per domain; GetLastRefreshTime returns a nullable time.
 */
using System;

namespace LanreVex.WebApi
{
    public interface ILicenceRefreshCache
    {
        bool IsRefreshRequired(string domain);

        DateTime? GetLastRefreshTime(string domain);

        void UpdateLastRefreshed(string domain);
    }


}
