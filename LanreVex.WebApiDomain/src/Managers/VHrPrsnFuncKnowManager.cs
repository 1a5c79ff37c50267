/*
 * Queries function-knowledge rows through the same set of optional EducationPagedRequest filters
 * and looks them up by AnQId. Get returns a deferred, unordered query. GetFilteredQuery adds one
 * AND-combined Where clause for each criterion that is present, so an empty request returns every
 * row.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers;

public class VHrPrsnFuncKnowManager : BaseManager<VHrPrsnFuncKnow>, IVHrPrsnFuncKnowManager
{
    public VHrPrsnFuncKnowManager(PantheonDbContext context) : base(context)
    {
    }

    public IQueryable<VHrPrsnFuncKnow> Get(EducationPagedRequest pagedRequest)
    {
        var query = DbEntitySet.AsQueryable();
        query = GetFilteredQuery(query, pagedRequest);

        return query;
    }

    /// <summary>
    /// Tracked by the context, so changes to the returned row are saved with the context. Returns
    /// null when no row matches.
    /// </summary>
    public VHrPrsnFuncKnow GetByQId(int qId)
        => DbEntitySet.Where(x => x.AnQId == qId).FirstOrDefault();
    
    /// <summary>
    /// Dates are inclusive bounds. A list filter applies only when its list is non-null and
    /// non-empty, and keeps rows whose column equals any entry.
    /// </summary>
    private IQueryable<VHrPrsnFuncKnow> GetFilteredQuery(IQueryable<VHrPrsnFuncKnow> query, EducationPagedRequest pagedRequest)
    {
        if (pagedRequest.DateFrom.HasValue)
        {
            query = query.Where(x => x.AdDate >= pagedRequest.DateFrom);
        }

        if (pagedRequest.DateTo.HasValue)
        {
            query = query.Where(x => x.AdDate <= pagedRequest.DateTo);
        }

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

        // A whitespace-only keyword is ignored. Otherwise the match is a case-insensitive
        // substring search over the name, performer and description.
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
}
