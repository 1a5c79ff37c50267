/*
 * Collects the documents connected to one move key into one flat paged list, and builds the
 * dropdown option lists for an invoice form. The link endpoint first loads cancellation links in
 * both directions and advance payments, then uses those lists to filter later queries so a key
 * already reported in one group is dropped from the later group. Any exception in the link
 * endpoint is logged and turned into an empty result rather than an error response. The filter
 * endpoint projects each manager's query through AutoMapper, with the user's localization claim
 * steering the procurement methods and the tax query.
 */
using AutoMapper;
using Ical.Net.Calendars;
using Ical.Net.CalendarComponents;
using Ical.Net.DataTypes;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using NodaTime;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.InvoiceCalendar;
using LanreVex.WebApi.Contracts.v2.Move;
using LanreVex.WebApi.Contracts.v2.Tax;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApiDomain.Filters;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using LanreVex.WebApiDomain.Specification;
using SELTATIX.Contracts;
using SELTATIX.Contracts.Enums;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using IDocumentTypeManager = LanreVex.WebApiDomain.Managers.Interfaces.IDocumentTypeManager;
using ITransactionTypeManager = LanreVex.WebApiDomain.Managers.Interfaces.ITransactionTypeManager;
using LanreVex.WebApi.Controllers.v2;

namespace LanreVex.WebApi.Controllers
{
    public partial class MoveController : ControllerBase
    {
        /// <summary>
        /// Returns the connections for acKey; TotalItems is simply the item count, so the whole set
        /// comes back as one page with no paging applied.
        /// </summary>
        [HttpGet]
        [Route("get-invoice-links")]
        public ActionResult<PagedResult<PaConnectionDataPoc>> GetInvoiceLinks(string acKey)
        {
            try
            {
                var result = new List<PaConnectionDataPoc>();

                var links = _theMoveManager.GetLinkedDocuments(acKey).ToList();
                // Each move with this key that has at least one link gives exactly one entry: the
                // first link with a non-null document. Its type of document is derived from the
                // document type's set, type, type-of-doc, is-doc and internal-movement flags.
                var linkedMoves = _theMoveManager.Get()
                                    .Where(x => x.AcKey == acKey)
                                    .Include(x => x.LinkMnemoMove)
                                    .ThenInclude(th => th.AnDocument)
                                    .Where(x => x.LinkMnemoMove != null && x.LinkMnemoMove.Any())
                                    .Select(x => x.LinkMnemoMove
                                        .Where(m => m.AnDocument != null)
                                        .Select(m => m.AnDocument)
                                        .Select(m => new PaConnectionDataPoc
                                        {
                                            AnQid = m.AnQid,
                                            Ackey = m.AcKey,
                                            AckeyView = m.AcKeyView,
                                            Date = m.AdDate,
                                            TypeOfDocument = TypeOfDocumentHelper.GetTypeOfDocument(m.AcDocTypeNavigation.AcSetOf,
                                                                                                    m.AcDocTypeNavigation.AcType,
                                                                                                    m.AcDocTypeNavigation.AcTypeOfDoc,
                                                                                                    m.AcDocTypeNavigation.AcIsDoc,
                                                                                                    m.AcDocTypeNavigation.AcIsInternalMovmnt)
                                        }).FirstOrDefault()).ToList();

                // Cancellations are loaded in both directions, with acKey on the cancelling side
                // and on the cancelled side. Both lists are returned as results and also act as
                // exclusion filters for advance payments and commodity operations.
                var invoiceCanceledWith = _linkMoveMove.GetMoveCancelByAcKey(acKey).ToList();
                var invoiceCanceledFrom = _linkMoveMove.GetMoveCancelByAcKeyLnk(acKey).ToList();

                var connectedOrders = new List<PaConnectionDataPoc>();
                // Each mapped order connection gets Acvalue filled with the order's amount to pay
                // as a string, found by looking the order up by its key.
                var conOrd = _tHeLinkMoveItemOrderItemManager.GetByAcKey(acKey);
                if (conOrd != null)
                {
                    connectedOrders = _mapper.Map<List<PaConnectionDataPoc>>(conOrd);
                    connectedOrders.ForEach(ordConn =>
                    {
                        var order = _theOrderManager.GetByAcKey(ordConn.Ackey);

                        ordConn.Acvalue = order.AnForPay.ToString();
                    });
                }

                // An advance-payment row is dropped when its key appears in either cancellation
                // list, or when it points at itself (AcKey equals AcWhereKey). Example: a row with
                // AcKey "B" is skipped if some cancellation link has Aclnkkey "B".
                var advancePaymentConn = _vHeViewDocAdvanceManager
                        .GetByAcWhereKey(acKey).ToList()
                        .Where(x => !invoiceCanceledWith.Any(a => a.Aclnkkey == x.AcKey) && !invoiceCanceledFrom.Any(a => a.Ackey == x.AcKey)
                            && x.AcKey != x.AcWhereKey).ToList();

                // Applies the same filters and also excludes keys already listed as advance
                // payments, so one document is not reported under both groups. This Where is
                // deferred and only runs when it is mapped into the result.
                var commodityOperations = _vHeViewDocMoveManager.GetByWhereKey(acKey).ToList()
                            .Where(x => !invoiceCanceledWith.Any(a => a.Aclnkkey == x.AcKey) && !invoiceCanceledFrom.Any(a => a.Ackey == x.AcKey)
                                    && !advancePaymentConn.Any(a => a.AcKey == x.AcKey) && x.AcKey != x.AcWhereKey);

                // The inventory link can supply two keys, V and M. Each non-empty key is loaded as
                // a move and mapped, and its type of document is overwritten with the matching
                // inventory input type.
                var inventory = _vRwInventoryLinkManager.GetById(acKey);
                if (inventory != null)
                {
                    if (!string.IsNullOrEmpty(inventory.AcKeyV))
                    {
                        var mappedAFromV = _mapper.Map<PaConnectionDataPoc>(_theMoveManager.GetById(inventory.AcKeyV));
                        mappedAFromV.TypeOfDocument = Contracts.Enums.TypeOfDocumentEnum.InventoryInputAverage;
                        result.Add(mappedAFromV);
                    }

                    if (!string.IsNullOrEmpty(inventory.AcKeyM))
                    {
                        // The M entry is tagged as kilogram-and-piece inventory input, while the V
                        // entry above is tagged as average inventory input.
                        var mappedMFromV = _mapper.Map<PaConnectionDataPoc>(_theMoveManager.GetById(inventory.AcKeyM));
                        mappedMFromV.TypeOfDocument = Contracts.Enums.TypeOfDocumentEnum.InventoryInputKgsAndPcs;
                        result.Add(_mapper.Map<PaConnectionDataPoc>(mappedMFromV));
                    }
                }

                // The final order is inventory entries, linked documents, linked moves,
                // cancellations (with, then from), orders, advance payments, then commodity
                // operations. Across the other groups no duplicates are removed.
                result.AddRange(_mapper.Map<List<PaConnectionDataPoc>>(links));
                result.AddRange(linkedMoves);
                result.AddRange(_mapper.Map<List<PaConnectionDataPoc>>(invoiceCanceledWith));
                result.AddRange(_mapper.Map<List<PaConnectionDataPoc>>(invoiceCanceledFrom));
                result.AddRange(connectedOrders);
                result.AddRange(_mapper.Map<List<PaConnectionDataPoc>>(advancePaymentConn));
                result.AddRange(_mapper.Map<List<PaConnectionDataPoc>>(commodityOperations));

                return new PagedResult<PaConnectionDataPoc>
                {
                    Items = result,
                    TotalItems = result.Count
                };
            }
            catch (Exception ex)
            {
                // Logs the action name, the domain and username taken from the user's claims, and
                // the serialized key. Control then falls through to the empty result below.
                _logger.LogError(new LogModelOut
                {
                    Action = "Move.GetInvoiceLinks",
                    Area = Area.Move,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(acKey),
                    Status = LogStatus.Fail,
                    UserName = UserClaimsHelper.Username(User)
                });
            }

            // Reached only after an exception, so the caller gets a successful response with no
            // items.
            return new PagedResult<PaConnectionDataPoc>();
        }

        [HttpGet]
        [Route("form-filters")]
        public InvoiceFormFiltersDto GetFormFilters()
        {
            // Each list is materialized with ToList, so every query runs before the response is
            // built. Procurement methods are chosen by the user's localization. The tax query
            // receives true only when that localization is Code_MK_MK.
            return new InvoiceFormFiltersDto
            {
                DocType = _mapper.ProjectTo<InvoiceDocType>(_documentTypeManager.GetInventoryDocumentTypes()).ToList(),
                RefCodes = _mapper
                    .ProjectTo<MoveValueLabelDto<string>>(_vHeSetPayRefTemplateManager.Get(), null)
                    .ToList(),
                MethodOfProcurement = WayOfSaleHelper.GetMethodsOfProcurementForLocale(UserClaimsHelper.Localization(User)),
                Statements = _mapper.ProjectTo<MoveValueLabelDto<string>>(_docTextManager.Get(), null).ToList(),
                Taxes = _mapper.ProjectTo<TaxBasicDto>(
                    _taxManager.Get(UserClaimsHelper.Localization(User) == Localization.Code_MK_MK), null)
                    .ToList(),
                MeasurementUnits = _mapper.ProjectTo<MoveValueLabelDto<string>>(
                    _measurementUnitManager.GetUnitsForDropdown(), null)
                                                .ToList(),
                Departments = _mapper.ProjectTo<MoveValueLabelDto<string>>(
                    _subjectManager.GetDepartments())
                                                .ToList(),
                Warehouses = _mapper.ProjectTo<MoveValueLabelDto<string>>(
                    _subjectManager.GetWarehouses())
                                                .ToList()
            };
        }
    }
}
