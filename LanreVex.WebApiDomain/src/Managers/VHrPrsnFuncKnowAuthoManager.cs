/*
 * Queries authorization rows by filters taken from an EducationPagedRequest, looks up a row by
 * AnQId, and finds the next or previous AnQId so callers can page through records one by one. Get
 * builds a deferred query, and GetFilteredQuery adds one Where clause for each criterion that is
 * present. Clauses are combined with AND, so every supplied criterion must match. The request's
 * paging values are not used here, and the result has no order.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers;

public class VHrPrsnFuncKnowAuthoManager : BaseManager<VHrPrsnFuncKnowAutho>, IVHrPrsnFuncKnowAuthoManager
{
    public VHrPrsnFuncKnowAuthoManager(PantheonDbContext context) : base(context)
    {
    }

    public IQueryable<VHrPrsnFuncKnowAutho> Get(EducationPagedRequest pagedRequest)
    {
        var query = DbEntitySet.AsQueryable();
        // Nothing runs against the database until the caller enumerates the query.
        query = GetFilteredQuery(query, pagedRequest);

        return query;
    }

    public VHrPrsnFuncKnowAutho GetByQId(int qId)
        => DbEntitySet.AsNoTracking().Where(x => x.AnQId == qId).FirstOrDefault();

    /// <summary>
    /// The row with the lowest AnQId, or null when the set is empty.
    /// </summary>
    public VHrPrsnFuncKnowAutho GetFirstRecord()
        => DbEntitySet.OrderBy(x => x.AnQId).FirstOrDefault();
    
    private IQueryable<VHrPrsnFuncKnowAutho> GetFilteredQuery(IQueryable<VHrPrsnFuncKnowAutho> query, EducationPagedRequest pagedRequest)
    {
        // Both date bounds are inclusive, and each may be given on its own.
        if (pagedRequest.DateFrom.HasValue)
        {
            query = query.Where(x => x.AdDate >= pagedRequest.DateFrom);
        }

        if (pagedRequest.DateTo.HasValue)
        {
            query = query.Where(x => x.AdDate <= pagedRequest.DateTo);
        }

        // A null or empty list skips the filter. For example, SelectedTypes ["A","B"] keeps only
        // rows whose AcType is A or B.
        if (pagedRequest.SelectedTypes != null && pagedRequest.SelectedTypes.Count > 0)
        {
            query = query.Where(x => pagedRequest.SelectedTypes.Contains(x.AcType));
        }

        if (pagedRequest.Names != null && pagedRequest.Names.Count > 0)
        {
            query = query.Where(x => pagedRequest.Names.Contains(x.AcFuncKnow));
        }

        if (pagedRequest.Performers != null && pagedRequest.Performers.Count > 0)
        {
            query = query.Where(x => pagedRequest.Performers.Contains(x.AcPerformer));
        }

        if (pagedRequest.SelectedWorkers != null && pagedRequest.SelectedWorkers.Count > 0)
        {
            query = query.Where(x => pagedRequest.SelectedWorkers.Contains(x.AcWorker));
        }

        // The keyword is lowercased once, then compared with the lowercased text of three columns.
        // For example, "ana" matches "Banana" in AcDescr.
        if (!string.IsNullOrWhiteSpace(pagedRequest.Keywords))
        {
            string keyword = pagedRequest.Keywords.ToLower();
            query = query.Where(x =>
                x.AcFuncKnow.ToLower().Contains(keyword) ||
                x.AcPerformer.ToLower().Contains(keyword) ||
                x.AcDescr.ToLower().Contains(keyword));
        }

        return query;
    }

    /// <summary>
    /// True if any row has exactly this function knowledge and performer, whatever its worker or
    /// date.
    /// </summary>
    public bool CheckIfEducationIsInProgress(string funcKnow, string performer)
        => DbEntitySet.Any(x => x.AcFuncKnow == funcKnow && x.AcPerformer == performer);

    /// <summary>
    /// With AnQIds 3, 7 and 9: (7, true) gives 3, (7, false) gives 9, and (9, false) gives null.
    /// The id passed in does not have to exist.
    /// </summary>
    public int? GetNeighbour(int id, bool isPrevious)
    {
        IQueryable<VHrPrsnFuncKnowAutho> query = DbEntitySet.AsQueryable();

        if (isPrevious)
        {
            query = query.Where(w => w.AnQId < id).OrderByDescending(w => w.AnQId);
        }
        else
        {
            query = query.Where(w => w.AnQId > id).OrderBy(w => w.AnQId);
        }

        return query.FirstOrDefault()?.AnQId;
    }
}
