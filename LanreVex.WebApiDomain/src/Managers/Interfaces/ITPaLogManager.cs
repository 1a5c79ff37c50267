namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Writes log entries.
    /// </summary>
    public interface ITPaLogManager
    {
        /// <summary>
        /// Insert log
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="value">JsonValue</param>
        /// <param name="type">Type</param>
        /// <param name="userIP">User IP</param>
        /// <param name="userId">Log user Id</param>
        /// <param name="insertLog">Insert log</param>
        void InsertLog(string name, string value, string type, string userIP, int userId, bool insertLog);
    }
}
