/*
 * Declares a single lookup that returns the PaFaBase record matching a vehicle registration
 * number, using the caller's token.
 */
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiFaBaseClient
    {
        Task<PaFaBase> GetCompanyVehicleByRegistrationNumber(string token, string registrationNumber);
    }
}
