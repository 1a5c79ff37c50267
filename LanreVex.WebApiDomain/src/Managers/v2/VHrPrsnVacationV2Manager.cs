using Microsoft.EntityFrameworkCore;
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

        /// <summary>
        /// Each filter applies only when it is set. A Year of 0, or a null or empty list, matches
        /// everything, and the filters that are set are combined with AND. For example, Year 2023
        /// with Departments ["A"] returns the 2023 rows for department A, for any worker, job or
        /// working status.
        /// </summary>
        public IQueryable<VHrPrsnVacation> Get(VacationFilterRequest request)
        {
            return DbEntitySet
                        .Where(x =>
                        (request.Year == 0 || request.Year == x.AnYear) &&
                        (request.Employees == null || !request.Employees.Any() || request.Employees.Contains(x.AcWorker)) &&
                        (request.Departments == null || !request.Departments.Any() || request.Departments.Contains(x.AcDept)) &&
                        (request.WorkingPlaces == null || !request.WorkingPlaces.Any() || request.WorkingPlaces.Contains(x.AcJob)) &&
                        (request.WorkingStatuses == null || !request.WorkingStatuses.Any() || request.WorkingStatuses.Contains(x.AcActive)));
        }
    }
}
