using System.Threading.Tasks;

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
    }
}
