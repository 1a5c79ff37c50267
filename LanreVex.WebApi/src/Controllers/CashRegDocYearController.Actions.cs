/*
 * Returns paged cash register journal lists filtered by a CashRegJournalsListRequest. The
 * doc-year-number manager builds the query, and AutoMapper projects the current page into
 * PaCashRegJournal rows. Each action sets the sort key before querying, then counts all matching
 * rows for TotalItems and paginates.
 */
using System.Linq;
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using LanreVex.WebApi;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Controllers;

[Authorize]
[ApiController]
[Route("api/[controller]")]
public class CashRegDocYearController : ControllerBase
{
    private readonly AppSettings _appSettings;
    private readonly ICashRegDocYearNoManager _cashRegDocYearNoManager;
    private readonly IMapper _mapper;

    public CashRegDocYearController(
        IOptions<AppSettings> appSettings,
        ICashRegDocYearNoManager cashRegDocYearNoManager,
        IMapper mapper)
    {
        _appSettings = appSettings.Value;
        _cashRegDocYearNoManager = cashRegDocYearNoManager;
        _mapper = mapper;
    }

    [HttpPost]
    [Route("GetCashRegJournals")]
    public PagedResultCashReg<PaCashRegJournal> GetCashRegJournals(CashRegJournalsListRequest data)
    {
        data.PrepareSort("CashReg.Adtimeins");
        var query = _cashRegDocYearNoManager.Get(data);

        PagedResultCashReg<PaCashRegJournal> list = new PagedResultCashReg<PaCashRegJournal>();
        // Count, the projected page and the sum each evaluate the query separately. TotalItems and
        // SumAmount cover every matching row, not just the page: if 45 rows match and a page holds
        // 20, Items has 20 rows while SumAmount adds Anvalue over all 45. A null TakeAll is passed
        // to Paginate as false.
        list.TotalItems = query.Count();
        list.Items = _mapper.ProjectTo<PaCashRegJournal>(
            query.Paginate(data, data.TakeAll.HasValue
                ? data.TakeAll.Value : false));

        list.SumAmount = query.Sum(s => s.CashReg.Anvalue);

        return list;
    }

    [HttpPost]
    [Route("GetJournalsByDocType")]
    public PagedResultCashReg<PaCashRegJournal> GetJournalsByDocType(CashRegJournalsListRequest data)
    {
        data.PrepareSort("CashReg.Adtimeins");
        var query = _cashRegDocYearNoManager.GetByDocType(data);

        PagedResultCashReg<PaCashRegJournal> list = new PagedResultCashReg<PaCashRegJournal>();
        // Unlike GetCashRegJournals, this leaves SumAmount unset and calls Paginate without a
        // TakeAll argument.
        list.TotalItems = query.Count();
        list.Items = _mapper.ProjectTo<PaCashRegJournal>(
            query.Paginate(data));

        return list;
    }

}
