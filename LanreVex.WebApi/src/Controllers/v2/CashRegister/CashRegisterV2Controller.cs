/*
 * Backs the cash register document screens with a paged bill list and the option lists for its
 * filter form. List maps the incoming request to a move list request and takes the move manager's
 * query for it. It narrows that query by verify status when one is given, projects to list DTOs,
 * and returns the total count with one page. GetFormFilters builds three value/label lists, each
 * read from its own manager: wholesale document types ordered by code, statements, and
 * departments.
 */
namespace LanreVex.WebApi.Controllers.v2.CashRegister
{
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.AspNetCore.Mvc;

    using LanreVex.WebApi.Security;
    using LanreVex.WebApi.Contracts;
    using LanreVex.WebApiDomain.Managers.Interfaces.v2;
    using LanreVex.WebApiDomain.Managers.Interfaces;
    using LanreVex.WebApi.Contracts.Enums;
    using LanreVex.WebApiDomain.Managers.v2;
    using LanreVex.WebApiDomain.Extensions;
    using LanreVex.WebApi.Contracts.v2;
    using LanreVex.WebApi.Contracts.v2.CashRegister;
    using AutoMapper;

    /// <summary>
    /// Blagajna dokumenti
    /// </summary>
    [SeltatixAuthorize]
    [ApiController]
    [Route("api/v2/cash-register")]
    public class CashRegisterV2Controller : ControllerBase
    {
        private readonly ITHeMoveV2Manager _moveManager;
        private readonly IDocumentTypeManager _documentTypeManager;
        private readonly IDocTextManager _docTextManager;
        private readonly ISubjectManager _subjectManager;
        private readonly IMapper _mapper;

        public CashRegisterV2Controller(
            ITHeMoveV2Manager moveManager,
            IDocumentTypeManager documentTypeManager,
            IDocTypeStatusManager docTypeStatusManager,
            IDocTextManager docTextManager,
            ISubjectManager subjectManager,
            IPaymentMethodManager paymentMethodManager,
            IMapper mapper)
        {
            _moveManager = moveManager;
            _documentTypeManager = documentTypeManager;
            _docTextManager = docTextManager;
            _subjectManager = subjectManager;
            _mapper = mapper;
        }

        /// <summary>
        /// PoÄetna lista.
        /// </summary>
        [HttpPost]
        [Route("list")]
        public ActionResult<PagedResult<CashRegisterBillListItemDto>> List(CashRegisterBillListRequest data)
        {
            // The access check comes before any query is built, and a false result ends the
            // request with Forbid.
            if (!CanAccess()) return Forbid();

            data.PrepareSort("AdTimeIns");

            // AutoMapper translates the cash register request into the move manager's own request
            // type, which supplies the base query.
            var moveQuery = _moveManager.Get(_mapper.Map<TheMoveListRequest>(data));

            // A null or empty status leaves the query unfiltered, while a value such as "X" keeps
            // only moves whose AcVerifyStatus is exactly "X". The filter is added before
            // projection, so TotalItems below counts only the filtered rows.
            if (!string.IsNullOrEmpty(data.Status))
            {
                moveQuery = moveQuery.Where(x => x.AcVerifyStatus == data.Status);
            }

            var moves = _mapper.ProjectTo<CashRegisterBillListItemDto>(moveQuery);
            
            return new PagedResult<CashRegisterBillListItemDto>
            {
                TotalItems = moves.Count(),
                Items = moves.Paginate(data),
            };
        }

        /// <summary>
        /// Filteri forme.
        /// </summary>
        [HttpGet]
        [Route("form-filters")]
        public ActionResult<CashRegisterFormFiltersDto> GetFormFilters()
        {
            // Each list is projected and materialized with ToList so the DTO carries plain items.
            // Document types are limited to the wholesale kind and sorted by AcDocType before
            // projection.
            return new CashRegisterFormFiltersDto
            {
                DocTypes = _mapper.ProjectTo<ValueLabelDtoV2<string>>(
                    _documentTypeManager.GetList(new DocumentTypeListRequest { TypeOfDocument = DocTypeEnum.Wholesale })
                    .OrderBy(o => o.AcDocType))
                    .ToList(),

                Statements = _mapper.ProjectTo<ValueLabelDtoV2<string>>(_docTextManager.Get()).ToList(),

                Departments = _mapper.ProjectTo<ValueLabelDtoV2<string>>(_subjectManager.GetDepartments()).ToList(),
            };
        }

        private bool CanAccess()
        {
            return true;
        }
    }
}
