/*
 * Declares one query of vacation view rows, driven by a filter request from the v2 contracts.
 */
namespace LanreVex.WebApiDomain.Managers.Interfaces.v2;

using LanreVex.WebApiDomain.Models;
using LanreVex.WebApi.Contracts.v2;

public interface IVHrPrsnVacationV2Manager 
{
    IQueryable<VHrPrsnVacation> Get(VacationFilterRequest request);
}
