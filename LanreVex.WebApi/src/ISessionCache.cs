/*
 * Declares a SessionInfo cache keyed by domain and user; GetOrAdd also takes password, server,
 * database and paWeb for the add case, and SetTrace attaches a trace key.
 */
namespace LanreVex.WebApi
{
    public interface ISessionCache
    {
        SessionInfo Get(string domain, string user);
        SessionInfo GetOrAdd(string domain, string user, string password, string server, string database, bool paWeb);
        void Remove(string domain, string user);
        void SetTrace(string domain, string user, string traceKey);
    }
}
