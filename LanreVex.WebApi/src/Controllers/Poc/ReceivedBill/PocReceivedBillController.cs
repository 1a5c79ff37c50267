/*
 * Serves the received-bill screens under an authorized API route: it loads one bill or the
 * defaults for a new one, the bill's items and linked documents, the dropdown data for the form
 * and list, a paged list with totals, and searches for drivers and items. Bills are moves read
 * through the move managers, and AutoMapper turns them into DTOs, with ProjectTo on queries and
 * Map on loaded objects. GetLinkedDocuments also calls the external document client once per
 * linked document to attach its files. Dropdown values from GetFormFilters and GetListFilters feed
 * later calls such as GetDocTypeData and GetList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using SELTATIX.Contracts.Enums;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2.ReceivedBill;
using LanreVex.WebApi.Controllers.Poc.File;
using LanreVex.WebApi.Controllers.Poc.Move;
using LanreVex.WebApi.Controllers.Poc.MoveItem;
using LanreVex.WebApi.Controllers.Poc.Tax;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using LanreVex.WebApiLibs.Extensions;
using LanreVex.WFClient.Interfaces;
using LanreVex.WFApi.Contracts;
using TaxBasicDto = LanreVex.WebApi.Contracts.v2.Tax.TaxBasicDto;
using PocReceivedBillListItemDto = LanreVex.WebApi.Controllers.Poc.ReceivedBill.ReceivedBillListItemDto;

namespace LanreVex.WebApi.Controllers.Poc.ReceivedBill
{
    /// <summary>
    /// Every action needs an authenticated user, and each route below is relative to
    /// api/poc/received-bill.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/poc/received-bill")]
    public class PocReceivedBillController : PocBaseController
    {
        private readonly IPocMoveManager _moveManager;
        private readonly IPocReceivedBillManager _receivedBillManager;
        private readonly IMapper _mapper;
        private readonly IDocumentTypeManager _documentTypeManager;
        private readonly ISubjectManager _subjectManager;
        private readonly IVHeSetPayRefTemplateManager _vHeSetPayRefTemplateManager;
        private readonly IDocTextManager _docTextManager;
        private readonly IPaymentMethodManager _paymentMethodManager;
        private readonly ITPaSysParamPrimCurrManager _tPaSysParamPrimCurrManager;
        private readonly IDocTypeStatusManager _docTypeStatusManager;
        private readonly ISysUserManager _userManager;
        private readonly IPocMoveItemManager _moveItemManager;
        private readonly ITaxManager _taxManager;
        private readonly IMeasurementUnitManager _measurementUnitManager;
        private readonly IDepartmentManager _departmentManager;
        private readonly ITHeSetItemExtItemSubjManager _tHeSetItemExtItemSubjManager;
        private readonly ISetItemManager _setItemManager;
        /// <summary>
        /// Only GetLinkedDocuments uses this client, to read the attachments of documents linked to
        /// a bill.
        /// </summary>
        private readonly IPAASApiDocumentClient _pAASApiDocumentClient;
        /// <summary>
        /// Passed with the current user to UserClaimsHelper.WFApiData to build the request data for
        /// the document client.
        /// </summary>
        private readonly ISessionCache _sessionCache;
        /// <summary>
        /// Used only for the neighbour lookup, while _moveManager loads the bill itself.
        /// </summary>
        private readonly ITheMoveManager _theMoveManager;

        public PocReceivedBillController(IPocMoveManager moveManager, IPocReceivedBillManager receivedBillManager,
            IMapper mapper, IDocumentTypeManager documentTypeManager, ISubjectManager subjectManager,
            IVHeSetPayRefTemplateManager vHeSetPayRefTemplateManager, IDocTextManager docTextManager,
            IPaymentMethodManager paymentMethodManager, ITPaSysParamPrimCurrManager tPaSysParamPrimCurrManager, IDocTypeStatusManager docTypeStatusManager,
            ISysUserManager userManager, IPocMoveItemManager moveItemManager,
            ITaxManager taxManager, IMeasurementUnitManager measurementUnitManager,
            IDepartmentManager departmentManager, ITHeSetItemExtItemSubjManager tHeSetItemExtItemSubjManager, ISetItemManager setItemManager,
            IPAASApiDocumentClient pAASApiDocumentClient, ISessionCache sessionCache, ITheMoveManager theMoveManager)
        {
            _moveManager = moveManager;
            _receivedBillManager = receivedBillManager;
            _mapper = mapper;
            _documentTypeManager = documentTypeManager;
            _subjectManager = subjectManager;
            _vHeSetPayRefTemplateManager = vHeSetPayRefTemplateManager;
            _docTextManager = docTextManager;
            _paymentMethodManager = paymentMethodManager;
            _docTypeStatusManager = docTypeStatusManager;
            _userManager = userManager;
            _moveItemManager = moveItemManager;
            _taxManager = taxManager;
            _measurementUnitManager = measurementUnitManager;
            _departmentManager = departmentManager;
            _tHeSetItemExtItemSubjManager = tHeSetItemExtItemSubjManager;
            _setItemManager = setItemManager;
            _pAASApiDocumentClient = pAASApiDocumentClient;
            _sessionCache = sessionCache;
            _theMoveManager = theMoveManager;
        }

        /// <summary>
        /// Has two modes: an empty id gives defaults for a new bill that are not stored, and any
        /// other id loads the move with that AcKey.
        /// </summary>
        [HttpGet]
        public async Task<ReceivedBillDto> Get(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                // Read once so that the takeover, received and VAT dates of a new bill are all
                // equal.
                var now = DateTime.Now;

                // The new bill starts with the current user as clerk. Clerk holds that user's
                // details, or null when no user row has this id.
                var initData = new ReceivedBillDto()
                {
                    TakeoverDate = now,
                    Received = now,
                    DateVAT = now,
                    FxRate = 1,
                    RefCode = "99",
                    ClerkId = UserClaimsHelper.Id(User),
                    Clerk = _mapper.ProjectTo<ReceivedBillClerkDto>(_userManager.Get()
                        .Where(x => x.AnUserId == UserClaimsHelper.Id(User))).FirstOrDefault()
                };

                return initData;
            }

            // The Include calls load the receiver, clerk, payment method, person, inserting user
            // and document type rows in the same query, so the mapping below has them on hand.
            var originalMove = _moveManager.Get()
                .Include(i => i.AcReceiverNavigation)
                .Include(i => i.AnClerkNavigation)
                .Include(i => i.AcPayMethodNavigation)
                .Include(i => i.AcPrsn3Navigation)
                .Include(x => x.AnUserInsNavigation)
                .Include(x => x.AcDocTypeNavigation)
                .FirstOrDefault(x => x.AcKey == id);

            var dto = _mapper.Map<ReceivedBillDto>(originalMove);
            // An id that matches no move gives no bill.
            if (dto == null)
            {
                return null;
            }
            // Clerk is looked up again by the mapped ClerkId and not taken from the included clerk
            // navigation. It stays null when no user matches.
            dto.Clerk = _mapper.ProjectTo<ReceivedBillClerkDto>(_userManager.Get()
                        .Where(x => x.AnUserId == dto.ClerkId)).FirstOrDefault();

            return dto;
        }

        [HttpGet]
        [Route("linked-documents")]
        public async Task<List<LinkedDocumentDto>> GetLinkedDocuments(string id)
        {
            // Only moves that have at least one link with a document are kept, so a bill without
            // such links, or an unknown key, gives an empty list. Each kept move gives only its
            // first link that has a document.
            var linkedDocuments = _moveManager.Get().Where(x => x.AcKey == id)
                .Include(x => x.LinkMnemoMove).ThenInclude(th => th.AnDocument)
                .Where(x => x.LinkMnemoMove != null && x.LinkMnemoMove.Any(m => m.AnDocument != null))
                .Select(x => x.LinkMnemoMove.Where(m => m.AnDocument != null).Select(m => m.AnDocument)
                    .Select(m => new LinkedDocumentDto()
                    {
                        Id = m.AnQid,
                        AcKey = m.AcKey,
                        Status = m.AcStatus,
                    }).FirstOrDefault())
                .ToList();

            // Attachments are fetched one awaited call at a time, one call per linked document. A
            // null response leaves that document's Files as they are.
            foreach (var linkedDocument in linkedDocuments)
            {
                // The document's numeric Id goes to the client as a string.
                var documentAttachmentsResponse = await _pAASApiDocumentClient.GetDocumentAttachments(UserClaimsHelper.WFApiData(User, _sessionCache), linkedDocument.Id.ToString());
                if (documentAttachmentsResponse != null)
                    foreach (var incomingInvoiceAttachment in documentAttachmentsResponse.Attachments)
                    {
                        // Each attachment becomes a file tied to its document by both Id and
                        // AcKey. Id and AttachmentId both take the attachment id, and the file
                        // type comes only from the attachment name.
                        linkedDocument.Files.Add(new FileDto()
                        {
                            Id = incomingInvoiceAttachment.AttachmentId,
                            DocumentKey = linkedDocument.Id,
                            DocumentAcKey = linkedDocument.AcKey,
                            Name = incomingInvoiceAttachment.AttachmentName,
                            AttachmentId = incomingInvoiceAttachment.AttachmentId,
                            AttachmentGuid = incomingInvoiceAttachment.AttachmentGuid,
                            FileType = PocFileHelper.GetFileType(incomingInvoiceAttachment.AttachmentName)
                        });
                    }
            }
            return linkedDocuments;
        }

        /// <summary>
        /// Returns only the key of the move that _theMoveManager finds next to acKey for the given
        /// document type. isPrevious picks the direction and defaults to true.
        /// </summary>
        [HttpGet]
        [Route("neighbour")]
        public NeighbourDto GetNeighbour(string acKey, string docType, bool isPrevious = true)
        {
            return new NeighbourDto()
            {
                AcKey = _theMoveManager.GetNeighbour(acKey, docType, isPrevious)
            };
        }

        /// <summary>
        /// Items are loaded with their excise data and turned into a list first, so they are
        /// converted with Map and not projected in the query.
        /// </summary>
        [HttpGet]
        [Route("idents")]
        public List<ReceivedBillIdentDto> GetIdents(string id)
        {
            var originalMoveItem = _moveItemManager.GetByAcKeyWithExcise(id).ToList();
            return _mapper.Map<List<ReceivedBillIdentDto>>(originalMoveItem);
        }

        /// <summary>
        /// Gives every form dropdown in one response. Each list is read in full with ToList.
        /// </summary>
        [HttpGet]
        [Route("form-filters")]
        public ReceivedBillFormFiltersDto GetFormFilters()
        {
            // Taxes depend on the user's localization: the manager gets true only for BG, and
            // procurement methods come from a helper for the same localization.
            return new ReceivedBillFormFiltersDto
            {
                DocType = _mapper.ProjectTo<ReceivedBillDocType>(_documentTypeManager.GetReceivedBillsDocTypes(true, true, true)).ToList(),
                RefCodes = _mapper.ProjectTo<ValueLabelDto<string>>(_vHeSetPayRefTemplateManager.Get()).ToList(),
                MethodOfProcurement = WayOfSaleHelper.GetMethodsOfProcurementForLocale(UserClaimsHelper.Localization(User)),
                Statements = _mapper.ProjectTo<ValueLabelDto<string>>(_docTextManager.Get()).ToList(),
                Taxes = _mapper.ProjectTo<TaxBasicDto>(_taxManager.Get(UserClaimsHelper.Localization(User) == Localization.Code.BG)).ToList(),
                MeasurementUnits = _mapper.ProjectTo<ValueLabelDto<string>>(_measurementUnitManager.GetUnitsForDropdown()).ToList(),
                Departments = _mapper.ProjectTo<ValueLabelDto<string>>(_departmentManager.Get()).ToList()
            };
        }

        /// <summary>
        /// Gives the defaults that come with a document type: its payment method, receiving
        /// warehouse and allowed statuses. A null or empty id returns null before any query runs.
        /// </summary>
        [HttpGet]
        [Route("doc-type-data")]
        public DocTypeData GetDocTypeData(string docTypeId)
        {
            if (string.IsNullOrEmpty(docTypeId))
            {
                return null;
            }

            // Only document types that are also offered in the form filters are looked up here,
            // with the same flags.
            var docType = _documentTypeManager.GetReceivedBillsDocTypes(true, true, true)
                                .Where(x => x.AcDocType == docTypeId)
                                .Select(x => new
                                {
                                    Id = x.AcDocType,
                                    x.AcReceiver,
                                    x.AcPayMethod
                                })
                                .FirstOrDefault();

            // PaymentMethod and ReceivingWarehouse are each null when no row matches, and
            // DocTypeStatuses may be empty. The warehouse name is AcName2 trimmed, or an empty
            // string when AcName2 is null or empty, and status labels are trimmed.
            var result = new DocTypeData
            {
                PaymentMethod = _paymentMethodManager.Get()
                                .Where(x => x.AcPayMethod == docType.AcPayMethod)
                                .Select(x => new ReceivedBillPaymentMethodDto
                                {
                                    PaymentMethodId = x.AcPayMethod,
                                    Name = x.AcName
                                })
                                .FirstOrDefault(),
                ReceivingWarehouse = _subjectManager.GetWarehouses(false)
                                .Where(x => x.AcSubject == docType.AcReceiver)
                                .Select(x => new ReceivedBillWarehouseDto
                                {
                                    WarehouseId = x.AcSubject,
                                    WarehouseName = string.IsNullOrEmpty(x.AcName2) ? string.Empty : x.AcName2.Trim()
                                })
                                .FirstOrDefault(),
                DocTypeStatuses = _docTypeStatusManager.Get(docTypeId)
                                .Select(x => new ValueLabelDto<string>
                                {
                                    Value = x.AcStatus,
                                    Label = x.AcName.Trim()
                                })
                                .ToList(),

            };

            return result;
        }

        /// <summary>
        /// Uses POST so the filter, sort and paging settings come in the request body.
        /// </summary>
        [HttpPost]
        [Route("list")]
        public PagedResultReceivedBills<PocReceivedBillListItemDto> GetList(PaMoveListRequest req)
        {
            // Passes AdTimeIns to PrepareSort as the default sort field.
            req.PrepareSort("AdTimeIns");

            // One query serves the count, the page and the three sums. Only Items is paginated, so
            // with 45 matching bills and pages of 20, TotalItems is 45, Items has at most 20 rows,
            // and the sums cover all 45. Count and each Sum evaluate the query separately.
            var list = _receivedBillManager.GetReceivedBills(req);
            var res = new PagedResultReceivedBills<PocReceivedBillListItemDto>();
            res.TotalItems = list.Count();
            res.Items = _mapper.ProjectTo<PocReceivedBillListItemDto>(list.Paginate(req));
            // Sums net value, input VAT and amount to pay over every matching bill.
            res.SumAmount = list.Sum(s => s.AnValue);
            res.SumVat = list.Sum(s => s.AnVatin);
            res.SumAmountWithVat = list.Sum(s => s.AnForPay);
            return res;
        }

        /// <summary>
        /// ReviewType is a fixed pair of strings. DocType uses the same manager call and flags as
        /// the form filters, projected here to value and label pairs.
        /// </summary>
        [HttpGet]
        [Route("list-filters")]
        public ReceivedBillListFiltersDto GetListFilters()
        {
            return new ReceivedBillListFiltersDto
            {
                ReviewType = new List<string> { "Summary", "Detailed" },
                DocType = _mapper.ProjectTo<ValueLabelDto<string>>(_documentTypeManager.GetReceivedBillsDocTypes(true, true, true)).ToList()
            };
        }

        /// <summary>
        /// Matches drivers among buyers by the search text, optionally limited to limitToSubjectId,
        /// then maps the loaded results.
        /// </summary>
        [HttpGet]
        [Route("find-driver")]
        public List<ReceivedBillDriverDto> FindDriver(string search, string limitToSubjectId = null)
        {
            var drivers = _subjectManager.GetFilteredBuyers(search, limitToSubjectId);
            return _mapper.Map<List<ReceivedBillDriverDto>>(drivers);
        }

        /// <summary>
        /// Find ident in warehouse or subject
        /// </summary>
        [HttpGet]
        [Route("find-ident")]
        public List<ReceivedBilIdentResultDto> FindIdent(string search, string warehouse, string subject)
        {
            // When the search text matches a code in this table exactly, it is swapped for that
            // row's AcIdent. The item filter then searches by the item's own ident and not by the
            // typed code.
            var exactMatchIdentExt = _tHeSetItemExtItemSubjManager.GetByCode(search);
            if (exactMatchIdentExt != null)
            {
                search = exactMatchIdentExt.AcIdent;
            }

            // A null search becomes an empty string. The warehouse, user localization, subject and
            // fixed arguments pass to GetFiltered as they stand.
            var res = _setItemManager.GetFiltered(search ?? string.Empty, warehouse, UserClaimsHelper.Localization(User), false, subject, null, "K");
            return _mapper.ProjectTo<ReceivedBilIdentResultDto>(res).ToList();
        }
    }
}
