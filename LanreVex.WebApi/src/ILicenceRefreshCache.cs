/*
 * Declares per-domain tracking of the last licence refresh time and of whether another refresh is
 * required.
 */
using System;

namespace LanreVex.WebApi
{
    public interface ILicenceRefreshCache
    {
        DateTime? GetLastRefreshTime(string domain);
        bool IsRefreshRequired(string domain);
        void UpdateLastRefreshed(string domain);
    }
}
