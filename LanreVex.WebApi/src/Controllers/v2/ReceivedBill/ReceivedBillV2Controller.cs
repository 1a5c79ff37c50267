/*
 * Serves received-bill data: a paged, filtered list with column totals, a searchable list of
 * document types, and the option sets a bill form needs. Each action gets a query from a domain
 * manager and shapes it with AutoMapper's ProjectTo, so the mapping becomes part of the query
 * instead of running over loaded entities. The caller's localization claim feeds the list
 * projection, the procurement methods and the choice of tax set, so these follow the user's
 * locale. Between requests the class keeps nothing but the injected managers.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2.ReceivedBill;
using LanreVex.WebApi.Filters;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security;
using LanreVex.WebApi.Controllers;
using LanreVex.WebApiDomain.Entities;
using LanreVex.WebApiDomain.Managers.Interfaces;
using AutoMapper;
using System.Text.Json;
using System.Linq.Expressions;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApi.Contracts.v2.Tax;
using SELTATIX.Contracts.Enums.Localization;

namespace LanreVex.WebApi.Controllers.v2.ReceivedBill;

/// <summary>
/// Every action here falls under SeltatixAuthorize, since no action carries AllowAnonymous.
/// </summary>
[SeltatixAuthorize]
[ApiController]
[Route("api/v2/received-bill")]
public class ReceivedBillV2Controller : ControllerBase
{
    private readonly IDocumentTypeManager _documentTypeManager;
    private readonly ITheMoveManager _moveManager;
    private readonly IMapper _mapper;
    private readonly IvhrPrsnManager _vhrPrsnManager;
    private readonly IVHeSetPayRefTemplateManager _vHeSetPayRefTemplateManager;
    private readonly IDocTextManager _docTextManager;
    private readonly ITaxManager _taxManager;
    private readonly IMeasurementUnitManager _measurementUnitManager;
    private readonly ISubjectManager _subjectManager;
    public ReceivedBillV2Controller(IDocumentTypeManager documentTypeManager, ITheMoveManager moveManager, IMapper mapper, IvhrPrsnManager vhrPrsnManager, IVHeSetPayRefTemplateManager vHeSetPayRefTemplateManager, IDocTextManager docTextManager, ITaxManager taxManager, IMeasurementUnitManager measurementUnitManager, ISubjectManager subjectManager)
    {
        _documentTypeManager = documentTypeManager;
        _moveManager = moveManager;
        _mapper = mapper;
        _vhrPrsnManager = vhrPrsnManager;
        _vHeSetPayRefTemplateManager = vHeSetPayRefTemplateManager;
        _docTextManager = docTextManager;
        _taxManager = taxManager;
        _measurementUnitManager = measurementUnitManager;
        _subjectManager = subjectManager;
    }

    [HttpPost]
    [Route("list")]
    public ActionResult<PagedResult<ReceivedBillListItemDto>> GetList(PaMoveListRequest data)
    {

        // if there's no sort
        data.PrepareSort();

        // PrepareSort runs before the request reaches the manager and Paginate, so both see the
        // same sort. The manager gets the whole request object, filters included.
        var rawQuery = _moveManager.GetReceivedBills(data);

        // Localization goes in as a ProjectTo parameter object, so any mapping that refers to a
        // parameter named localization gets the caller's locale inside the query.
        var query = _mapper.ProjectTo<ReceivedBillListItemDto>(rawQuery, new { localization = UserClaimsHelper.Localization(User) });

        // TotalItems counts the whole filtered set before paging, so the client can work out the
        // page count while Items holds only one page.
        var result = new PagedResult<ReceivedBillListItemDto>
        {
            TotalItems = query.Count()
        };

        result.Items = query.Paginate(data);
        // The sums also run over the whole filtered query, not just the current page. The net sum
        // is worked out per row as gross minus VAT: a row with PriceWithVAT 121 and VAT 21 adds
        // 100.
        result.Sum = query.Sum(s => s.PriceWithVAT - s.VAT);
        result.SumVat = query.Sum(s => s.VAT);
        result.SumWithVat = query.Sum(s => s.PriceWithVAT);
        result.SumCurrencyValue = query.Sum(s => s.CurrencyValue);
        result.Document = null;
        return result;
    }

    [HttpGet]
    [Route("get-docTypes")]
    public List<DocumentType> GetDocTypes (string search)
    {
        // This is the same manager call as in GetFormFilters, except that the caller's search text
        // replaces the empty string.
        var query = _documentTypeManager.GetReceivedBillsDocTypes(true, true, fromCollector: true, search);

        var reply = _mapper.ProjectTo<DocumentType>(query).ToList();
        return reply;
    }

    [HttpGet]
    [Route("form-filters")]
    public ReceivedBillFormFiltersDto GetFormFilters()
    {
        var reply = new ReceivedBillFormFiltersDto();
        reply.DocType = _mapper.ProjectTo<ReceivedBillDocType>(_documentTypeManager.GetReceivedBillsDocTypes(true, true, fromCollector: true, "")).ToList();
        reply.RefCodes = _mapper.ProjectTo<ValueLabelDto<string>>(_vHeSetPayRefTemplateManager.Get()).ToList();
        // Procurement methods come from a helper keyed by locale rather than from a manager query,
        // so nothing is projected here.
        reply.MethodOfProcurement = WayOfSaleHelper.GetMethodsOfProcurementForLocale(UserClaimsHelper.Localization(User));
        reply.Statements = _mapper.ProjectTo<ValueLabelDto<string>>(_docTextManager.Get()).ToList();
        // The tax manager gets true only when the user's localization is Code.SlovakEuro. Every
        // other locale passes false.
        reply.Taxes = _mapper.ProjectTo<TaxBasicDto>(_taxManager.Get(UserClaimsHelper.Localization(User) == Code.SlovakEuro)).ToList();
        reply.MeasurementUnits = _mapper.ProjectTo<ValueLabelDto<string>>(_measurementUnitManager.GetUnitsForDropdown()).ToList();
        // Departments and warehouses both come from the subject manager and are projected to the
        // same value/label shape.
        reply.Departments = _mapper.ProjectTo<ValueLabelDto<string>>(_subjectManager.GetDepartments()).ToList();
        reply.Warehouses = _mapper.ProjectTo<ValueLabelDto<string>>(_subjectManager.GetWarehouses()).ToList();
        return reply;
    }
}
