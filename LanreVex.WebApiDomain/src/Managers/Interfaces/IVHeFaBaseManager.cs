/*
 * Resolves a single VHeFabase record from a registration number string.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHeFaBaseManager
    {
        VHeFabase GetCompanyVehicleByRegistrationNumber(string registrationNumber);
    }
}
