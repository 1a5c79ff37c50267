/*
 * Declares a lookup of one company vehicle record by its registration number.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	public interface IVHeFaBaseManager
	{
		VHeFabase GetCompanyVehicleByRegistrationNumber(string registrationNumber);
	}
}
