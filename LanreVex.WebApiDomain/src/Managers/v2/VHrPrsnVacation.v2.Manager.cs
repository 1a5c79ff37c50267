/*
 * Builds a vacation-record query from a filter request in which each criterion applies only when
 * it is supplied.
 */
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.v2
{
    public class VHrPrsnVacationV2Manager : BaseManager<VHrPrsnVacation>, IVHrPrsnVacationV2Manager
    {
        public VHrPrsnVacationV2Manager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<VHrPrsnVacation> Get(VacationFilterRequest request)
        {
            // A Year of 0 or a null or empty list turns that condition off, and supplied lists
            // match by membership, so an empty request returns every row.
            var query = DbEntitySet.Where(x =>
            (request.Year == 0 || request.Year == x.AnYear) &&
            (request.Employees == null || !request.Employees.Any() || request.Employees.Contains(x.AcWorker)) &&
            (request.Departments == null || !request.Departments.Any() || request.Departments.Contains(x.AcDept)) &&
            (request.WorkingPlaces == null || !request.WorkingPlaces.Any() || request.WorkingPlaces.Contains(x.AcJob)) &&
            (request.WorkingStatuses == null || !request.WorkingStatuses.Any() || request.WorkingStatuses.Contains(x.AcActive))
            );
            return query;
        }
    }
}
