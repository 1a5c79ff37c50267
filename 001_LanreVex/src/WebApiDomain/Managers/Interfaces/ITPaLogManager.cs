/*
 * Log-writing contract taking name, value, type, user IP, user id and an insertLog flag.
 */
using LanreVex.WebApi.Contracts.Enums;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITPaLogManager
    {
        void InsertLog(string name, string value, string type, string userIP, int userId, bool insertLog);
    }
}
