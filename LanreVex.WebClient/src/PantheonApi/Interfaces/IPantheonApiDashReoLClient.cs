/*
 * Declares an async call that takes a token string and returns one PaDashboardReoL object.
 */
using LanreVex.WebApi.Contracts;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiDashReoLClient
    {
        Task<PaDashboardReoL> GetReoLAsync(string token);
    }
}
