/*
 * Serves read-only lookups for authorized users: a paged identifier search, a paged stock listing
 * for one identifier, and two supplier typeahead searches. Each action asks an injected manager
 * for data, projects or maps it into response contracts, and cuts it down to a page or a typeahead
 * cap.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Controllers;

[Route("api/v1/ident-search")]
[Authorize]
public class IdentSearchController : Controller
{
    private readonly IIdentSearchManager _vheSetItemManager;
    private readonly ITHeStockManager _tHeStockManager;
    private readonly ISetItemManager _setItemManager;
    private readonly ISubjectManager _subjectManager;
    private readonly IMapper _mapper;

    public IdentSearchController(IIdentSearchManager vHeSetItemManager, ITHeStockManager tHeStockManager,
        ISetItemManager setItemManager, ISubjectManager subjectManager, IMapper mapper)
    {
        _vheSetItemManager = vHeSetItemManager;
        _tHeStockManager = tHeStockManager;
        _setItemManager = setItemManager;
        _subjectManager = subjectManager;
        _mapper = mapper;
    }

    [HttpGet("find-ident-paged")]
    public ActionResult<PagedResult<IdentSearchResult>> FindIdentPaged([FromQuery] IdentSearchPagedRequest request)
    {
        var result = _vheSetItemManager.Search(request);
        var totalItems = result.Count();
        // Active is true only when the stored flag is exactly "T", so "F", lowercase or null all
        // give false.
        var filteredItems = result.Select(x => new IdentSearchResult
        {
            Id = x.AnQid,
            Ident = x.AcIdent,
            Active = x.Acactive == "T",
            Name = x.Acname,
            Code = x.Accode,
            UM = x.Acum,
            Classification = x.Acclassif,
            SecondaryClassification = x.Acclassif2,
            IdentType = x.Acsetofitem
        });

        // TotalItems counts every match before paging, while Items holds only the page that
        // Paginate picks from the request, so the client can work out the number of pages.
        return new PagedResult<IdentSearchResult>
        {
            TotalItems = filteredItems.Count(),
            Items = filteredItems.Paginate(request).ToList()
        };
    }

    [HttpGet("ident-stock-paged")]
    public ActionResult<IdentSearchStockPagedResult> GetStockForIdent([FromQuery] IdentSearchPagedRequest request)
    {
        var result = _tHeStockManager.Get()
            .Where(x => x.AcIdent == request.SearchIdent);

        var totalItems = result.Count();
        // Start is a row offset and Length a page size: with 25 matching rows, Start 20 and Length
        // 10 return the last 5 rows.
        var filteredItemsPaginated = result
            .Skip(request.Start)
            .Take(request.Length);

        // Remains is stock minus reserved on each row, e.g. stock 10 with 3 reserved gives 7, and
        // it goes negative when more is reserved than stocked.
        var filteredResult = filteredItemsPaginated.Select(x => new IdentSearchStockResult
        {
            Id = x.AnQid, Warehouse = x.AcWarehouse, Reserved = x.AnReserved, Stock = x.AnStock,
            Remains = x.AnStock - x.AnReserved
        }).ToList();

        // RecordsTotal counts all rows for the ident, while RecodsFiltered is only the size of the
        // returned page, giving 25 and 5 in the example above.
        return new IdentSearchStockPagedResult { Records = filteredResult, RecodsFiltered = filteredResult.Count, RecordsTotal = totalItems};
    }

    [HttpGet("find-primary-suppliers")]
    public ActionResult<IEnumerable<PaSubject>> FindPrimarySuppliers(string search)
    {
        var subjects = _subjectManager.FindPrimarySuppliers(search);

        // A null result from the manager becomes 404; otherwise at most
        // TypeaheadHelper.MaxFilterTake suppliers are mapped, and FindSuppliers below applies the
        // same rule.
        return subjects != null ? _mapper.Map<List<PaSubject>>(subjects.Take(TypeaheadHelper.MaxFilterTake)) : NotFound();
    }

    [HttpGet("find-suppliers")]
    public ActionResult<IEnumerable<PaSubject>> FindSuppliers(string search)
    {
        var subjects = _subjectManager.FindSuppliers(search);

        return subjects != null ? _mapper.Map<List<PaSubject>>(subjects.Take(TypeaheadHelper.MaxFilterTake)) : NotFound();
    }
}
