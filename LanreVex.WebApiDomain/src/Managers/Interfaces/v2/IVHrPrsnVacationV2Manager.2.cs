/*
 * Builds a composable query of VHrPrsnVacation rows from the criteria in a VacationFilterRequest.
 */
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface IVHrPrsnVacationV2Manager
    {
        IQueryable<VHrPrsnVacation> Get(VacationFilterRequest request);
    }
}
