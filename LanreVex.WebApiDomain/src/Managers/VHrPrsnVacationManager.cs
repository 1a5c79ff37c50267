/*
 * Reads the person-vacation view by a multi-field filter, by worker and year, or as a worker's
 * list of years. It also reads a worker's DDZD value for a date through the context's
 * fHR_LOSWorker function.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHrPrsnVacationManager : BaseManager<VHrPrsnVacation>, IVHrPrsnVacationManager
    {
        public VHrPrsnVacationManager(PantheonDbContext context) : base(context)
        {
        }
        public IEnumerable<VHrPrsnVacation> Get(CalculateVacationFilterRequest request)
        {
            // A year of 0 and any null or empty list each switch off their filter. For example,
            // Employees empty with Departments ["X"] returns all workers in department X.
            return DbEntitySet.Where(x => (request.Year == 0 || request.Year == x.AnYear) &&
                                          (request.Employees == null || !request.Employees.Any() || request.Employees.Contains(x.AcWorker)) &&
                                          (request.Departments == null || !request.Departments.Any() || request.Departments.Contains(x.AcDept)) &&
                                          (request.WorkingPlaces == null || !request.WorkingPlaces.Any() || request.WorkingPlaces.Contains(x.AcJob)) &&
                                          (request.WorkingStatuses == null || !request.WorkingStatuses.Any() || request.WorkingStatuses.Contains(x.AcActive))).ToList();
        }
        public VHrPrsnVacation GetById(string worker, int year)
        {
            // Returns null when no row exists for the worker and year.
            return DbEntitySet.Where(x => x.AcWorker.Equals(worker) && x.AnYear.Equals(year)).FirstOrDefault();
        }
        public IEnumerable<int> GetWorkerVacationYears(string worker)
        {
            // Years come back in unspecified order.
            return DbEntitySet.Where(x => x.AcWorker.Equals(worker)).Select(x => x.AnYear).ToList();
        }
        public string GetDDZD(string worker, DateTime date)
        {
            // Returns null when the function yields no rows.
            return Context.fHR_LOSWorker(worker, date).FirstOrDefault()?.DDZD;
        }
    }
}
