/*
 * Provides calendar authorization rows: the raw set, rows that have a worker code, and an
 * in-memory list of workers shaped for filter dropdowns, with optional picture and letter avatar.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers;

public class VhrPrsnCalendarAuthoManager : GDPRManager<VHrPrsnCalendarAutho>, IvhrPrsnCalendarAuthoManager
{
    public VhrPrsnCalendarAuthoManager(PantheonDbContext context) : base(context)
    {
    }

    /// <summary>
    /// The query runs immediately and returns a list sorted by display name. A null or empty worker
    /// returns every row. Otherwise worker codes are compared without regard to case.
    /// </summary>
    public List<EmployeeFilterData> GetFilteredWorkers(string worker, bool setAvatar = false)
    {
        return DbEntitySet.Where(x => string.IsNullOrEmpty(worker) || x.AcWorker.ToLower() == worker.ToLower()).Select(x => new EmployeeFilterData
        {
            WorkerName = string.IsNullOrEmpty(x.AcName) && string.IsNullOrEmpty(x.AcSurname) ? x.AcWorker : x.AcName + " " + x.AcSurname,
            WorkerCode = x.AcWorker,
            ProfilePicture = setAvatar ? ImageHelper.GetOptimalSizeImage(x.AcPicture) : string.Empty,
            Avatar = setAvatar ? ImageHelper.GetWorkerLetterAvatar(x.AcWorker, x.AcName, x.AcSurname) : string.Empty,
            Active = x.AcActive
        }).OrderBy(x => x.WorkerName).ToList();
    }

    public IQueryable<VHrPrsnCalendarAutho> Get()
    {
        return DbEntitySet;
    }

    /// <summary>
    /// Leaves out rows whose worker code is null or empty.
    /// </summary>
    public IEnumerable<VHrPrsnCalendarAutho> GetWorkersForVacation()
    {
        return DbEntitySet.Where(x => !string.IsNullOrEmpty(x.AcWorker));
    }
}
