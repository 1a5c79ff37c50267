/*
 * Session cache keyed by domain and user. GetOrAdd also takes the password, server, database and
 * paWeb flag, and SetTrace attaches a trace key to a session.
 */
using System;

namespace LanreVex.WebApi
{
    public interface ISessionCache
    {
        public SessionInfo Get(String domain, String user);

        public SessionInfo GetOrAdd(String domain, String user, String password, String server, String database, Boolean paWeb);

        public void Remove(String domain, String user);

        public void SetTrace(String domain, String user, String traceKey);
    }
}
