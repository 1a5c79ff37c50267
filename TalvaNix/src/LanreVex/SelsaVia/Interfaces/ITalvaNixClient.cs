using System.Threading.Tasks;
using TalvaNix;

namespace LanreVex.SelsaVia.Interfaces
{
    /// <summary>
    /// TalvaNixClient Dervives Interface for Requests
    /// </summary>
    public interface ITalvaNixClient
    {
        /// <summary>
        /// GetDatabaseUser interface function
        /// </summary>
        Task<string> GetDatabaseUser(string database, string apiUrl);

        /// <summary>
        /// The hosted databases the user may open, for a localization
        /// </summary>
        Task<ListTemplateDBPAWResponse> GetDatabases(string username, string password, string localization, string apiUrl);
    }
}
