/*
 * Declares an async call that takes a token string and returns one PaDashboardRL object.
 */
using LanreVex.WebApi.Contracts;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiDashRLClient
    {
        Task<PaDashboardRL> GetRlAsync(string token);
    }
}
