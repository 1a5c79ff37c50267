using System.Threading.Tasks;
using WSTaldalix;

namespace LanreVex.SelsaVia.Interfaces
{
    /// <summary>
    /// TaldalixLicenses Interface for Requests
    /// </summary>
    public interface ITaldalixLicenses
    {
        /// <summary>
        /// GetLicensesCount interface function
        /// </summary>
        Task<int> GetLicensesCount(string serialNo, string program, string licence, string cServer, string apiUrl);

        /// <summary>
        /// GetLicenses interface function
        /// </summary>
        Task<string> GetLicenses(string serialNo, string program, string cServer, string apiUrl);

        /// <summary>
        /// GetHostStatus interface function
        /// </summary>
        Task<string> GetHostStatus(string cUserId, string cServer, string apiUrl);

        /// <summary>
        /// GetGranules interface function
        /// </summary>
        Task<GetGranulesResponseBody> GetGranules(string enc, string cServer, string apiUrl);

        /// <summary>
        /// GetGranulesOrder interface function
        /// </summary>
        Task<GetGranulesOrderResponseBody> GetGranulesOrderAsync(string enc, string cServer, string apiUrl);
    }
}
