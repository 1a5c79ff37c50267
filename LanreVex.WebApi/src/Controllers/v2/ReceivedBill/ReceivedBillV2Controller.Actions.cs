/*
 * Serves the received-bill screens: a paged, sorted list with column totals, a searchable list of
 * document types, and one call that gathers the dropdown lists the entry form needs. Each action
 * asks a domain manager for a query and turns it into DTOs with AutoMapper projection. The list
 * and form actions read the caller's localization from the user's claims, so the projection and
 * the tax choice follow it.
 */
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2.ReceivedBill;
using LanreVex.WebApi.Contracts.v2.Tax;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using Microsoft.AspNetCore.Mvc;

namespace LanreVex.WebApi.Controllers.v2.ReceivedBill
{
    [SeltatixAuthorize]
    [ApiController]
    [Route("api/v2/received-bill")]
    public class ReceivedBillV2Controller: ControllerBase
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

        public ReceivedBillV2Controller(
            IDocumentTypeManager documentTypeManager,
            ITheMoveManager moveManager,
            IMapper mapper,
            IvhrPrsnManager vhrPrsnManager,
            IVHeSetPayRefTemplateManager vHeSetPayRefTemplateManager,
            IDocTextManager docTextManager,
            ITaxManager taxManager,
            IMeasurementUnitManager measurementUnitManager,
            ISubjectManager subjectManager)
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
            // Sort settings are put on data before the manager builds its query, and before
            // Paginate later reads data to pick the page.
            data.PrepareSort("AdDate");
            // The localization is passed as an AutoMapper projection parameter, so mapping
            // expressions that use it get the caller's value inside the query.
            var dataToReturnQuery = _mapper.ProjectTo<ReceivedBillListItemDto>(_moveManager.GetReceivedBills(data), new { Localization = UserClaimsHelper.Localization(User) });
            // Count, the page and each sum are separate evaluations of the same projected query,
            // so the totals cover every matching row and not just the current page. Sum is the net
            // amount: a row with PriceWithVAT 122 and VAT 22 adds 100.
            var response = new PagedResult<ReceivedBillListItemDto>
            {
                TotalItems = dataToReturnQuery.Count(),
                Items = dataToReturnQuery.Paginate(data),
                Sum = dataToReturnQuery.Sum(s => s.PriceWithVAT - s.VAT),
                SumVat = dataToReturnQuery.Sum(s => s.VAT),
                SumWithVat = dataToReturnQuery.Sum(s => s.PriceWithVAT),
                SumCurrencyValue = dataToReturnQuery.Sum(s => s.CurrencyValue)
            };
            return response;
        }

        [HttpGet]
        [Route("get-docTypes")]
        public List<DocumentType> GetDocTypes(string search)
        {
            // The three true flags go to the manager unchanged, and search narrows the document
            // types. The result is turned into a list before it is returned.
            return _mapper.ProjectTo<DocumentType>(_documentTypeManager.GetReceivedBillsDocTypes(true, true, true, search))
                .ToList();
        }

        [HttpGet]
        [Route("form-filters")]
        public ReceivedBillFormFiltersDto GetFormFilters()
        {
            // Each dropdown is turned into a list with ToList, so the response carries data rather
            // than deferred queries. Doc types use an empty search, so this action applies no text
            // filter. Taxes get true only when the user's localization is HR, and warehouses are
            // requested with false. Method of procurement comes from a helper keyed by
            // localization rather than from a manager.
            return new ReceivedBillFormFiltersDto
            {
                DocType = _mapper.ProjectTo<ReceivedBillDocType>(_documentTypeManager.GetReceivedBillsDocTypes(
                    true, true, true, "")).ToList(),
                RefCodes =  _mapper.ProjectTo<ValueLabelDto<string>>(_vHeSetPayRefTemplateManager.Get()).ToList(),
                MethodOfProcurement = WayOfSaleHelper.GetMethodsOfProcurementForLocale(UserClaimsHelper.Localization(User)),
                Statements = _mapper.ProjectTo<ValueLabelDto<string>>(_docTextManager.Get()).ToList(),
                Taxes = _mapper.ProjectTo<TaxBasicDto>(_taxManager.Get(UserClaimsHelper.Localization(User) == SELTATIX.Contracts.Enums.Localization.Code.HR)).ToList(),
                MeasurementUnits = _mapper.ProjectTo<ValueLabelDto<string>>(_measurementUnitManager.GetUnitsForDropdown()).ToList(),
                Departments = _mapper.ProjectTo<ValueLabelDto<string>>(_subjectManager.GetDepartments()).ToList(),
                Warehouses = _mapper.ProjectTo<ValueLabelDto<string>>(_subjectManager.GetWarehouses(false))
                    .ToList()
            };
        }
    }
}
