/*
 * Gathers every document linked to a given move key into one flat list, and supplies the dropdown
 * data for the payment form. GetInvoiceLinks reads the cancellation links first, because both the
 * advance-payment and move-connection lists are filtered against them. Advance payments are then
 * removed from the move connections. Any exception is logged with the caller's domain and
 * username, and an empty paged result is returned. The localization option helpers copy the user's
 * localization into AutoMapper's per-call items for mappings that need it.
 */
using AutoMapper;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;

using MimeKit;

using Newtonsoft.Json;

using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApi.Contracts.v2.Move;
using LanreVex.WebApi.Contracts.v2.Tax;
using LanreVex.WebApi.Controllers.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

using SELTATIX.Contracts.Enums;
using SELTATIX.Exports;
using SELTATIX.ObvoVo.Contracts;

using System;
using System.Collections.Generic;
using System.Linq;

using Localization = SELTATIX.Contracts.Enums.Localization;

namespace LanreVex.WebApi.Controllers
{
    public partial class MoveController : ControllerBase
    {
        #region Public controllers methods

        // Returns invoice links
        [HttpGet]
        [Route("get-invoice-links")]
        public ActionResult<PagedResult<PaConnectionDataPoc>> GetInvoiceLinks(string acKey)
        {
            // Every lookup below runs inside this try, so a failure in any of them discards links
            // already collected and the method ends at the empty result after the catch.
            try
            {
                var links = new List<PaConnectionDataPoc>();

                var moves = _theMoveManager.GetLinkedDocuments(acKey).ToList();
                // Eagerly loads the link collection and each linked AnDocument. Each move with
                // this key that has links yields one entry, the first link whose AnDocument is not
                // null, projected with its computed TypeOfDocument.
                var moveLinks = _theMoveManager.Get()
                    .Where(x => x.AcKey == acKey)
                    .Include(x => x.LinkMnemoMove)
                    .ThenInclude(th => th.AnDocument)
                    .Where(x => x.LinkMnemoMove != null && x.LinkMnemoMove.Any())
                    .Select(x => x.LinkMnemoMove
                                    .Where(m => m.AnDocument != null)
                                    .Select(m => m.AnDocument)
                                    .Select(m => new PaConnectionDataPoc()
                                    {
                                        AnQid = m.AnQid,
                                        Ackey = m.AcKey,
                                        AckeyView = m.AcKeyView,
                                        Date = m.AdDate,
                                        TypeOfDocument = TypeOfDocumentHelper.GetTypeOfDocument(m.AcDocTypeNavigation.AcSetOf, m.AcDocTypeNavigation.AcType,
                                        m.AcDocTypeNavigation.AcTypeOfDoc, m.AcDocTypeNavigation.AcIsDoc, m.AcDocTypeNavigation.AcIsInternalMovmnt)
                                    }).FirstOrDefault()).ToList();

                //Cancel invoice
                var invoiceCanceledWith = _linkMoveMove.GetMoveCancelByAcKey(acKey).ToList();
                // Both cancellation lists are materialized because the filters below search them
                // with Any once per candidate. The "with" list is matched on Aclnkkey and the
                // "from" list on Ackey.
                var invoiceCanceledFrom = _linkMoveMove.GetMoveCancelByAcKeyLnk(acKey).ToList();

                //Get order connections for invoice
                var connectionData = new List<PaConnectionDataPoc>();
                // These are order-item links for this key; when present, each is mapped to a
                // connection and enriched with its order's amount.
                var linkedInvoiceOrders = _tHeLinkMoveItemOrderItemManager.GetByAcKey(acKey);
                if (linkedInvoiceOrders != null)
                {
                    connectionData = _mapper.Map<List<PaConnectionDataPoc>>(linkedInvoiceOrders);

                    // Runs one order lookup per connection and stores AnForPay as text in Acvalue.
                    connectionData.ForEach(ordConn =>
                    {
                        var order = _theOrderManager.GetByAcKey(ordConn.Ackey);
                        ordConn.Acvalue = order.AnForPay.ToString();
                    });
                }

                //Advance
                var advanceQuery = _vHeViewDocAdvanceManager.GetByAcWhereKey(acKey).ToList();
                // An advance is dropped when its key appears in either cancellation list or when
                // it points to itself (AcKey equals AcWhereKey). For example, an advance "A1"
                // whose key is the Aclnkkey of a "with" cancellation is left out here, because
                // that document is already added through the cancellation lists.
                var advancePaymentConn = advanceQuery.Where(x => !invoiceCanceledWith.Any(a => a.Aclnkkey == x.AcKey) &&
                                                          !invoiceCanceledFrom.Any(a => a.Ackey == x.AcKey) && x.AcKey != x.AcWhereKey).ToList();

                var movesQuery = _vHeViewDocMoveManager.GetByWhereKey(acKey).ToList();
                // Applies the same exclusions as the advance list, and also drops anything kept as
                // an advance, so no key appears in both groups. This sequence is deferred and is
                // only enumerated when it is mapped at the end.
                var moveConn = movesQuery.Where(x => !invoiceCanceledWith.Any(a => a.Aclnkkey == x.AcKey) && !invoiceCanceledFrom.Any(a => a.Ackey == x.AcKey) &&
                                                                !advancePaymentConn.Any(a => a.AcKey == x.AcKey) && x.AcKey != x.AcWhereKey);

                // The inventory link can name a receipt (AcKeyV), an issue (AcKeyM), both or
                // neither. Each present key is loaded, mapped and tagged with its fixed document
                // type, and these entries go first in the list.
                var linkedInvoice = _vRwInventoryLinkManager.GetById(acKey);
                if (linkedInvoice != null)
                {
                    if (!string.IsNullOrEmpty(linkedInvoice.AcKeyV))//Receipt
                    {
                        var paConn = _mapper.Map<PaConnectionDataPoc>(_theMoveManager.GetById(linkedInvoice.AcKeyV));
                        paConn.TypeOfDocument = TypeOfDocumentEnum.Receive;
                        links.Add(paConn);
                    }
                    if (!string.IsNullOrEmpty(linkedInvoice.AcKeyM))//Issue
                    {
                        var paConn = _mapper.Map<PaConnectionDataPoc>(_theMoveManager.GetById(linkedInvoice.AcKeyM));
                        paConn.TypeOfDocument = TypeOfDocumentEnum.Issue;
                        links.Add(_mapper.Map<PaConnectionDataPoc>(paConn));
                    }
                }

                // Final order is inventory links, linked documents, first-link documents, both
                // cancellation groups, order connections, advances and move connections. Only the
                // filters above prevent repeats.
                links.AddRange(_mapper.Map<List<PaConnectionDataPoc>>(moves));
                links.AddRange(moveLinks);
                links.AddRange(_mapper.Map<List<PaConnectionDataPoc>>(invoiceCanceledWith));
                links.AddRange(_mapper.Map<List<PaConnectionDataPoc>>(invoiceCanceledFrom));
                links.AddRange(connectionData);
                links.AddRange(_mapper.Map<List<PaConnectionDataPoc>>(advancePaymentConn));
                links.AddRange(_mapper.Map<List<PaConnectionDataPoc>>(moveConn));
                

                // No paging is applied: the whole list is returned as one page and TotalItems
                // equals its count.
                return new PagedResult<PaConnectionDataPoc>()
                {
                    Items = links,
                    TotalItems = links.Count
                };
            }
            catch (Exception e)
            {
                // The request key is serialized into the log entry so the failing lookup can be
                // reproduced.
                _logger.LogError
                    (
                        new LogModelOut
                        {
                            Action = "Move.GetInvoiceLinks",
                            Area = (int)LogAreaType.BaseDocument,
                            Domain = UserClaimsHelper.Domain(User),
                            LogLevel = (int)LogLevelType.Error,
                            Message = e.Message,
                            Request = JsonConvert.SerializeObject(acKey),
                            Status = (int)LogStatus.Error,
                            UserName = UserClaimsHelper.Username(User)
                        }
                    );
            }
            // Reached only after an exception, since the try block returns on success. Items and
            // TotalItems keep their defaults.
            return new PagedResult<PaConnectionDataPoc>();
        }
        #endregion

        #region Payment
        //Payment document initial data
        [HttpGet]
        [Route("form-filters")]
        public InvoiceFormFiltersDto GetFormFilters()
        {
            // Each list is projected with ProjectTo from the managers' queries and materialized
            // immediately. Taxes are filtered by whether the user's localization is English, and
            // procurement methods come from the locale helper rather than a query.
            return new InvoiceFormFiltersDto
            {
                DocType = _mapper.ProjectTo<InvoiceDocType>(_documentTypeManager.GetInventoryDocumentTypes()).ToList(),
                RefCodes = _mapper.ProjectTo<MoveValueLabelDto<string>>(_vHeSetPayRefTemplateManager.Get()).ToList(),
                MethodOfProcurement = WayOfSaleHelper.GetMethodsOfProcurementForLocale(UserClaimsHelper.Localization(User)),
                Statements = _mapper.ProjectTo<MoveValueLabelDto<string>>(_docTextManager.Get()).ToList(),
                Taxes = _mapper.ProjectTo<TaxBasicDto>(_taxManager.Get(UserClaimsHelper.Localization(User) == Localization.Code.EN)).ToList(),
                MeasurementUnits = _mapper.ProjectTo<MoveValueLabelDto<string>>(_measurementUnitManager.GetUnitsForDropdown()).ToList(),
                Departments = _mapper.ProjectTo<MoveValueLabelDto<string>>(_subjectManager.GetDepartments()).ToList(),
                Warehouses = _mapper.ProjectTo<MoveValueLabelDto<string>>(_subjectManager.GetWarehouses(false)).ToList()
            };
        }
        #endregion
        #region Services

        /// <summary>
        /// Stores the current user's localization under AutomapperOptVariables.Localization for a
        /// map to a PaMove list. It reads User, so it only works during a request.
        /// </summary>
        private void OrderLocalizationOptAction(IMappingOperationOptions<object, List<PaMove>> opt)
                                            => opt.Items[AutomapperOptVariables.Localization] = UserClaimsHelper.Localization(User);

        /// <summary>
        /// Same as above, but for mappings whose destination is a PaMoveItem list.
        /// </summary>
        private void OrderItemLocalizationOptAction(IMappingOperationOptions<object, List<PaMoveItem>> opt)
                                            => opt.Items[AutomapperOptVariables.Localization] = UserClaimsHelper.Localization(User);

        private void MoveSaleLocalizationOptAction(IMappingOperationOptions<object, List<PaMove>> opt)
                                            => opt.Items[AutomapperOptVariables.Localization] = UserClaimsHelper.Localization(User);

        private void MovePurchaseLocalizationOptAction(IMappingOperationOptions<object, List<PaMove>> opt)
                                            => opt.Items[AutomapperOptVariables.Localization] = UserClaimsHelper.Localization(User);

        private void MoveLocalizationOptAction(IMappingOperationOptions<object, List<PaMove>> opt)
                                            => opt.Items[AutomapperOptVariables.Localization] = UserClaimsHelper.Localization(User);

        /// <summary>
        /// The helpers for PaMove lists have identical bodies, so any change to how localization is
        /// passed must be repeated in each one.
        /// </summary>
        private void MoveByTypeLocalizationOptAction(IMappingOperationOptions<object, List<PaMove>> opt)
                                            => opt.Items[AutomapperOptVariables.Localization] = UserClaimsHelper.Localization(User);
        #endregion
    }
}
