/*
 * Serves the move controller's HTTP endpoints that read, create, update and remove invoice-type
 * move documents, leaving storage and business rules to injected managers and using AutoMapper to
 * turn domain entities into contract types. GetById builds a read model from the mapped move and
 * then adds period-lock status, linked documents with attachments from the workflow document
 * client, the active workflow task and several groups of connected documents. CreateInvoice and
 * UpdateInvoice follow the same order: write the header, write each item and collect per-item
 * responses, run the refund check for RO users, recompute sums with MoveUpdateSum, then create
 * payment positions for qualifying document types or demo users. Status "T" marks an item the item
 * manager accepted.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using SELTATIX.Contracts.Enums;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Localization = SELTATIX.Contracts.Enums.Localization;

namespace LanreVex.WebApi.Controllers
{
    public partial class MoveController : ControllerBase
    {
        [HttpGet]
        [Route("GetById/{acKey?}")]
        public async Task<ActionResult<LanreVex.WebApi.Contracts.PaMove>> GetById(string acKey)
        {
            // A missing key returns a blank template rather than an error: it carries the current
            // date, an exchange rate of 1, reference code "99" and the calling user as clerk.
            // Nothing is loaded or saved on this path.
            if (string.IsNullOrEmpty(acKey)) {
                var date = System.DateTime.Now;
                var paMove = new LanreVex.WebApi.Contracts.PaMove();
                paMove.Date = date;
                paMove.FxRate = 1;
                paMove.RefCode = "99";
                paMove.ClerkId = UserClaimsHelper.Id(User);
                // Projects the user row that matches the claim id. FirstOrDefault leaves Clerk
                // null when no user matches.
                paMove.Clerk = _mapper.ProjectTo<LanreVex.WebApi.Contracts.PaSysUser>(_userManager.Get().Where(x => x.AnUserId == UserClaimsHelper.Id(User))).FirstOrDefault();
                return paMove;
            }
            THeMove c = _theMoveManager.GetById(acKey);
            var localization1 = UserClaimsHelper.Localization(User);
            // The caller's localization goes into the mapping options so that the profile can
            // localize mapped fields.
            var move = _mapper.Map<LanreVex.WebApi.Contracts.PaMove>(c, opt =>
                {
                    opt.Items[AutomapperOptVariables.Localization] = localization1;
                }
            );
        
            // The move counts as locked only when TestAllPeriods returns a result with a non-empty
            // Error. A null result or an empty error both unlock it, and only a lock copies the
            // error text onto the move.
            var testPeriod = _theMoveManager.TestAllPeriods(acKey, UserClaimsHelper.Id(User));
            if (testPeriod == null || string.IsNullOrEmpty(testPeriod.Error))
            {
                move.IsTaxPeriodLocked = false;
            }
            else
            {
                move.IsTaxPeriodLocked = true;
                move.TaxPeriodError = testPeriod.Error;
            }
            
            move.LinkedDocs = _theMoveManager.GetLinkedDocuments(acKey).ToList();
            move.TransItems = _theMoveManager.GetMoveTransItems(acKey).ToList();

            // The loop reads LinkedDocuments, which is a separate property from the LinkedDocs
            // assigned above. Each element makes one or more awaited calls to the workflow
            // document client.
            if (move.LinkedDocuments != null)
            {
                for (var i = 0; i < move.LinkedDocuments.Count; i++)
                {
                    // A null attachment response leaves Files untouched for that document. A
                    // non-null response replaces Files with a fresh list.
                    DocumentAttachmentsResponse listFiles = await _pAASApiDocumentClient.GetDocumentAttachments(UserClaimsHelper.WFApiData(User, _sessionCache), move.LinkedDocuments[i].Id.ToString());
                     
                    if (listFiles != null)
                    {
                        move.LinkedDocuments[i].Files = new List<PaFile>();
                        foreach (var attachment in listFiles.Attachments) {
                            byte[] imageData = null;
                            // Only the first attachment of a document ever asks for printed
                            // content. Every later one has Files.Count above zero, so its
                            // ByteArray stays null. This holds even when the first print fails,
                            // because the first file is still added with null data.
                            if (move.LinkedDocuments[i].Files.Count == 0)
                            {
                                PrintingErrorResponse pr = await _pAASApiDocumentClient.GetDocumentAttachmentPrint(UserClaimsHelper.WFApiData(User, _sessionCache), new DocumentPrintingRequest()
                                {
                                    DocumentKey = move.LinkedDocuments[i].Id,
                                    AttachmentId = attachment.AttachmentId,
                                    AttachmentGuid = attachment.AttachmentGuid,
                                });
                                // Content is used only when the print call returns a response with
                                // an empty Error. Any other result leaves the file without bytes.
                                if (pr != null && string.IsNullOrEmpty(pr.Error))
                                {
                                    imageData = pr.Stream;
                                }
                            }
                            move.LinkedDocuments[i].Files.Add(new PaFile
                            {
                                Id = attachment.AttachmentId,
                                DocumentKey = move.LinkedDocuments[i].Id,
                                DocumentAcKey = move.LinkedDocuments[i].AcKey,
                                Name = attachment.AttachmentName,
                                AttachmentId = attachment.AttachmentId,
                                AttachmentGuid = attachment.AttachmentGuid,
                                ByteArray = imageData
                            });
                            imageData = null;
                        }
                    }
                    // Documents with status "F" are not checked for a workflow. For the others,
                    // each document whose workflow lookup returns a value overwrites ActiveTask,
                    // so the last such document in the list decides the task.
                    if (move.LinkedDocuments[i].Status != "F")
                    {
                        int? workflow = _taskController.GetDocumentWorkflow(move.LinkedDocuments[i].AcKey)?.Value;
                        if (workflow != null)
                        {
                            LanreVex.WebApi.Contracts.PaTask task = await _taskController.GetTask(workflow.Value, User);
                            move.ActiveTask = task;
                        }
                    }
                }
            }


            // Failures while gathering connections are logged and do not end the request. The move
            // is still returned with whatever was filled in before the exception.
            try {
                var invoiceCanceledWith = _linkMoveMove.GetMoveCancelByAcKey(move.AcKey).ToList();
                var invoiceCanceledFrom = _linkMoveMove.GetMoveCancelByAcKeyLnk(move.AcKey).ToList();

                if (invoiceCanceledWith != null)
                {
                    move.PaLinkAcKeyMove = _mapper.Map<List<PaLinkMoveMove>>(invoiceCanceledWith);
                }
                if (invoiceCanceledFrom != null)
                {
                    move.PaLinkAcKeyLnkMove = _mapper.Map<List<PaLinkMoveMove>>(invoiceCanceledFrom);
                }

                var orderConnections = _tHeLinkMoveItemOrderItemManager.GetByAcKey(move.AcKey);
                if (orderConnections != null)
                {
                    move.OrderConnections = _mapper.Map<List<PaConnectionData>>(orderConnections);
                    // Each order connection is resolved to its order through Aclnkkey. It is
                    // labelled Buyer when the order's document type is in the buyer order types,
                    // and Supplier otherwise. Acvalue holds the order's AnForPay as text.
                    move.OrderConnections.ForEach(ordConn => {
                        var order = _theOrderManager.GetByAcKey(ordConn.Aclnkkey);
                        bool isBuyerOrder = _documentTypeManager.GetBuyerOrdersDocTypes("").Any(x => x.AcDocType == order.AcDocType);
                        if (isBuyerOrder){
                            ordConn.OrderType = nameof(OrderType.Buyer);
                        } else {
                            ordConn.OrderType = nameof(OrderType.Supplier);
                        }
                        ordConn.Acvalue = order.AnForPay.ToString();
                    });
                }

               
                // Advance payment connections leave out any key already listed as a cancellation
                // in either direction. For example, if key K appears as Aclnkkey in
                // invoiceCanceledWith, the advance row for K is dropped.
                var advancePaymentConn = _vHeViewDocAdvanceManager.GetByAcWhereKey(move.AcKey)
                                            .ToList()
                                                .Where(x => !invoiceCanceledWith.Any(a => a.Aclnkkey == x.AcKey) &&
                                                    !invoiceCanceledFrom.Any(a => a.Ackey == x.AcKey))
                                                .ToList();

                if (advancePaymentConn != null)
                {
                    move.AdvancePaymentConnections = _mapper.Map<List<PaConnectionData>>(advancePaymentConn);
                }


                // Document connections leave out keys already shown as cancellations or advance
                // payments. Each related document therefore appears in only one of these groups.
                // This step relies on advancePaymentConn being built first.
                var docMoveConnections = _vHeViewDocMoveManager.GetByWhereKey(move.AcKey)
                                                .ToList()
                                                    .Where(x => !invoiceCanceledWith.Any(a => a.Aclnkkey == x.AcKey) &&
                                                        !invoiceCanceledFrom.Any(a => a.Ackey == x.AcKey) &&
                                                            !advancePaymentConn.Any(a => a.AcKey == x.AcKey))
                                                    .ToList();
                if (docMoveConnections != null)
                {
                    move.DocMoveConnections = _mapper.Map<List<PaConnectionData>>(docMoveConnections);
                }
            }
            catch (System.Exception ex) {
                // The log records the action, the caller's domain and user name, the exception
                // message and the serialized key. The error is swallowed here.
                _logger.LogError(new Contracts.LogModelOut()
                {
                    Action = "Move.GetById",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(acKey),
                    Status = (int)LogStatusType.Failed,
                    UserName = UserClaimsHelper.Username(User)
                });
            }

            return move;
        }

        [HttpGet]
        [Route("CheckFiscalSalesBookExists/{fiscSalesBookDocNo}")]
        public ActionResult<bool> CheckFiscalSalesBookExists(string fiscSalesBookDocNo)
        {
            // Returns the manager's answer for the given fiscal sales book document number, so a
            // client can check it before calling CreateInvoice.
            return _theMoveManager.CheckFiscalSalesBookExists(fiscSalesBookDocNo);
        }

        [HttpPost]
        [Route("CreateInvoice")]
        public ActionResult<LanreVex.WebApi.Contracts.InvoiceCreateDataResponse> CreateInvoice(LanreVex.WebApi.Contracts.InvoiceCreateData data)
        {
            // An existing fiscal sales book number stops creation before anything is written. The
            // response has Success false and FiscalSalesBookExists true, so the caller can tell
            // this case apart from other failures.
            if (_theMoveManager.CheckFiscalSalesBookExists(data.FiscSalesBookDocNo))
            {
                var response = new InvoiceCreateDataResponse()
                {
                    Success = false,
                    FiscalSalesBookExists = true
                };

                return response;
            }
            
            // The manager creates the header, and the mapped response starts with an empty item
            // list. Later steps only add to it.
            var result = _mapper.Map<LanreVex.WebApi.Contracts.InvoiceCreateDataResponse>(_theMoveManager.CreateInvoice(data));
            result.ItemsCreateResponse = new List<InvoiceItemCreateDataResponse>();

            if (result.Success && !string.IsNullOrEmpty(result.AcKey))
            {
                // The new move is read back so its protocol can be copied onto the request. The
                // same request is then applied through UpdateInvoice. The clerk comes from the
                // request when it has one, otherwise from the caller's claims.
                THeMove move = _theMoveManager.GetById(result.AcKey);
                data.AcKey = result.AcKey;
                data.Protocol = move.AcProtocol;
                _theMoveManager.UpdateInvoice(_mapper.Map<InvoiceUpdateData>(data), data.ClerkId.HasValue ? data.ClerkId.Value : UserClaimsHelper.Id(User));
                
                if (data.InvoiceItems != null)
                {
                    data.InvoiceItems.ForEach(x => {
                        x.AcKey = data.AcKey;
                        x.Author = data.Author;
                        // Each item takes the new key and author, and its pack quantity is worked
                        // out from the identifier and quantity before it is written.
                        x.PackQuantity = _tHeMoveItemSerialNoManager.GetPackQty(x.Ident, x.Quantity);
                        
                        // True is the same flag UpdateInvoice passes for items not yet stored.
                        // False is the flag it uses for existing rows.
                        var itemCreateData = _theMoveItemManager.UpdateInvoiceItem(x, move, UserClaimsHelper.Id(User), true);
                        // Status "78" with an error triggers a second write with quantity 0 and
                        // the false flag. That result replaces the first, but it keeps the
                        // original error text so the client sees why the quantity became zero.
                        if (itemCreateData != null && !string.IsNullOrEmpty(itemCreateData.Error) && itemCreateData.Status == "78"){
                            x.Quantity = 0;
                            var newInvAdd = _theMoveItemManager.UpdateInvoiceItem(x, move, UserClaimsHelper.Id(User), false);
                            newInvAdd.Error = itemCreateData.Error;
                            itemCreateData = newInvAdd;
                        }
                        // An accepted, error-free item is enriched from its excise view: the
                        // due-date flag is converted to a boolean, and the serial-number setting
                        // and set-of-item type are copied.
                        if (itemCreateData.Status == "T" && string.IsNullOrEmpty(itemCreateData.Error)) {
                            var moveItem = _theMoveItemManager.GetMoveItemWithExcise(itemCreateData.AcKey, itemCreateData.AnNo);
                            itemCreateData.DateDue = BooleanHelper.FlagToBoolean(moveItem.TheSetItemNavigationAcDateDue);
                            itemCreateData.SerialNo = moveItem.TheSetItemNavigationAcSerialNo;
                            itemCreateData.SetOfItemType = moveItem.TheSetItemTypeNavigationAcType;
                        }
                        result.ItemsCreateResponse.Add(_mapper.Map<InvoiceItemCreateDataResponse>(itemCreateData));
                        // Only statuses "T" and "E" keep the invoice successful. Any other status
                        // marks the whole result failed, but the remaining items are still
                        // processed.
                        if (itemCreateData.Status != "T" && itemCreateData.Status != "E")
                        {
                            result.Success = false;
                        }
                    });
                }

                // The refund check runs only for callers whose claims give RO localization, and it
                // is saved right away.
                if (UserClaimsHelper.Localization(User) == Localization.Code.RO)
                {
                    _tHeRefundManager.CheckRefundDoc(data.RefundRelatedDoc, data.AcKey, data.RefundRelatedDocDate, UserClaimsHelper.Id(User));
                    _unitOfWork.Save();
                }

                // The move is reloaded after the item writes so the response carries the final
                // reference, queue id and protocol.
                THeMove createdMove = _theMoveManager.GetById(data.AcKey);
                result.Reference = createdMove.AcRefNo4;
                result.QId = createdMove.AnQid;
                result.Protocol = createdMove.AcProtocol;

                _theMoveManager.MoveUpdateSum(result.AcKey, data.ClerkId.HasValue ? data.ClerkId.Value : UserClaimsHelper.Id(User));                

                // Payment positions are created for fiscal, non-set, type "M" document types, or
                // for any demo user whatever the document type.
                if ((createdMove.AcDocTypeNavigation != null && createdMove.AcDocTypeNavigation.AcFiscalDocs == "T" && createdMove.AcDocTypeNavigation.AcSetOf == "F" && createdMove.AcDocTypeNavigation.AcType == "M") || UserClaimsHelper.IsDemo(User))
                {
                    _theMoveManager.CreateInvoicePaymentPos(data.AcKey, createdMove.AcCurrency, data.PaymentMethods, createdMove.AcDocTypeNavigation.AcPayMethodRefund);
                }
            }

            return result;
        }

        [HttpGet]
        [Route("RemoveInvoice/{acKey}")]
        public ActionResult<WholesaleRemoveResponseData> RemoveInvoice(string acKey)
        {
            // Removal is left entirely to the manager, and its result is mapped to the wholesale
            // remove response.
            var result = _theMoveManager.RemoveInvoice(acKey);
            return _mapper.Map<WholesaleRemoveResponseData>(result);
        }

        [HttpPost]
        [Route("UpdateInvoice")]
        public ActionResult<LanreVex.WebApi.Contracts.InvoiceUpdateResponseData> UpdateInvoice(LanreVex.WebApi.Contracts.InvoiceUpdateData data)
        {
            try
            {
                // Accumulates Duty times PriceForValue for items from the PrometInventura author.
                // It ends up in the move's AnValue.
                decimal countItemDuties = 0;

                THeMove move = _theMoveManager.GetById(data.AcKey);
                // This check takes localization from the first system parameter row. The RO refund
                // check further down uses the caller's claims instead.
                var localization = _tPaSysParamSysManager.Get().Select(p => p.AcLocalization).FirstOrDefault();

                // Updates are refused when the move is missing, or when its fiscal status is
                // neither "1" nor "0", unless the system localization is RS or MK. For example,
                // status "2" under RO is refused, while the same status under RS goes through.
                if (move == null ||
                    (move.AcFiscStatus != "1" && move.AcFiscStatus != "0" &&
                    Localization.Parse(localization) != Localization.Code.RS &&
                    Localization.Parse(localization) != Localization.Code.MK))
                {
                    return new LanreVex.WebApi.Contracts.InvoiceUpdateResponseData
                    {
                        Success = false
                    };
                }

                InvoiceUpdateResponseData result = _mapper.Map<InvoiceUpdateResponseData>(_theMoveManager.UpdateInvoice(data, data.ClerkId.HasValue ? data.ClerkId.Value : UserClaimsHelper.Id(User)));
                result.ItemsCreateResponse = new List<InvoiceItemCreateDataResponse>();

                // Items are synchronized only when the header update succeeded and an author is
                // given. Otherwise the item list is ignored.
                if (result.Success && !string.IsNullOrEmpty(data.Author))
                {
                    var itemsInDb = _theMoveItemManager.GetByAcKey(data.AcKey).ToList();
                    if (data.InvoiceItems != null)
                    {

                        foreach (var item in data.InvoiceItems)
                        {
                            item.AcKey = data.AcKey;
                            item.Author = data.Author;
                            item.PackQuantity = _tHeMoveItemSerialNoManager.GetPackQty(item.Ident, item.Quantity);

                            // An incoming item matches a stored row when the line number and the
                            // trimmed identifier are both equal. Items with no match are created.
                            if (itemsInDb.Exists(x => x.AnNo == item.AnNo && x.AcIdent.Trim() == item.Ident.Trim()))
                            {
                                InvoiceItemUpdateDataResponse itemUpdateData = new InvoiceItemUpdateDataResponse();
                                // For this author, the stored VAT, VAT codes and rebate replace
                                // the incoming values before the write. Only accepted items add to
                                // the duty total, so Duty 2 at PriceForValue 10.5 adds 21.
                                if (data.Author == "PrometInventura")
                                {
                                    VHeMoveItemIsSerialNo moveItem = _theMoveItemManager.GetInventoryItemById(item.AcKey, item.AnNo);
                                    item.VAT = (decimal)moveItem.AnVat;
                                    item.VATCode = moveItem.AcVatcode;
                                    item.VATCodeTR = moveItem.AcVatcodeTr;
                                    item.Rabate = (decimal)moveItem.AnRebate;

                                    itemUpdateData = _theMoveItemManager.UpdateInvoiceItem(item, move, UserClaimsHelper.Id(User), false);

                                    if (itemUpdateData.Status == "T")
                                    {
                                        countItemDuties += item.Duty * item.PriceForValue;
                                    }
                                }
                                else
                                {
                                    itemUpdateData = _theMoveItemManager.UpdateInvoiceItem(item, move, UserClaimsHelper.Id(User), false);
                                }

                                // This lookup matches by line number only and takes the first
                                // stored row, which is then used to compare quantities.
                                var itemInDb = itemsInDb.FirstOrDefault(x => x.AnNo == item.AnNo);

                                if (item.SetItemType == "G")
                                {
                                    // For set-of-item type "G", a change in quantity updates every
                                    // component goods row of that item.
                                    if (item.Quantity != itemInDb.AnQty)
                                    {
                                        List<GetItemCompGds> itemGetItemCompGds = _theMoveItemManager.GetItemCompGds(item.AcKey, item.AnNo);
                                        foreach (GetItemCompGds itemCmpGds in itemGetItemCompGds) {
                                            _theMoveItemManager.UpdateItemCompGdsQty(itemCmpGds, UserClaimsHelper.Id(User), "F");
                                        }
                                    }
                                }

                                result.ItemsCreateResponse.Add(_mapper.Map<InvoiceItemCreateDataResponse>(itemUpdateData));
                                // Updates are judged more strictly than creation. Anything other
                                // than status "T", or any error text, fails the result.
                                if (itemUpdateData.Status != "T" || !string.IsNullOrEmpty(itemUpdateData.Error))
                                {
                                    result.Success = false;
                                }

                                // Single needs exactly one stored row to match. Taking it out of
                                // itemsInDb leaves only unmatched rows for the removal step below.
                                var itemDel = itemsInDb.Single(x => x.AnNo == item.AnNo && x.AcIdent.Trim() == item.Ident.Trim());
                                itemsInDb.Remove(itemDel);
                                
                            }
                            else
                            {
                                // A failed new item appends its error on a new line and stops the
                                // loop. Items after it are neither written nor reported.
                                var newInvItemStatus = _theMoveItemManager.UpdateInvoiceItem(item, move, UserClaimsHelper.Id(User), true);
                                if (newInvItemStatus.Status != "T")
                                {
                                    if (!string.IsNullOrEmpty(newInvItemStatus.Error))
                                    {
                                        result.Error = result.Error + "\n" + newInvItemStatus.Error;
                                    }
                                    result.Success = false;
                                    break;
                                }
                                else
                                {
                                    result.ItemsCreateResponse.Add(_mapper.Map<InvoiceItemCreateDataResponse>(newInvItemStatus));
                                }
                            }
                        }
                        // Stored rows that no incoming item matches are removed. The check runs
                        // against the whole request list, so items skipped by the break above are
                        // kept.
                        itemsInDb.Where(x => !data.InvoiceItems.Any(i => i.AnNo == x.AnNo && x.AcIdent.Trim() == i.Ident.Trim())).ToList().ForEach((x) => { _theMoveItemManager.RemoveInvoiceItem(_mapper.Map<InvoiceItemRemoveData>(x) ); });
                    }
                }

                if (UserClaimsHelper.Localization(User) == Localization.Code.RO)
                {
                    _tHeRefundManager.CheckRefundDoc(data.RefundRelatedDoc, data.AcKey, data.RefundRelatedDocDate, UserClaimsHelper.Id(User));
                    _unitOfWork.Save();
                }
                
                // Only the duty total is saved to AnValue here.
                if (data.Author == "PrometInventura") {
                    move.AnValue = countItemDuties;
                    _unitOfWork.Save();
                }

                move.AnNoteClerk = UserClaimsHelper.Id(User);
                // Sets the caller as the note clerk before recomputing the move's sums.
                _theMoveManager.MoveUpdateSum(result.AcKey, data.ClerkId.HasValue ? data.ClerkId.Value : UserClaimsHelper.Id(User));

                var moveDocType = _tPaSetDocTypeHeManager.GetById(move.AcDocType);
                // Same payment rule as CreateInvoice, except that a document type marked
                // POS-financial-only also passes in place of the fiscal flag.
                if (move.AcDocTypeNavigation != null &&
                        ((move.AcDocTypeNavigation.AcFiscalDocs == "T" ||
                        (moveDocType != null && moveDocType.AbPOSFinancialOnly.GetValueOrDefault())) &&
                            move.AcDocTypeNavigation.AcSetOf == "F" && move.AcDocTypeNavigation.AcType == "M") || UserClaimsHelper.IsDemo(User))
                {
                    _theMoveManager.CreateInvoicePaymentPos(data.AcKey, move.AcCurrency, data.PaymentMethods, move.AcDocTypeNavigation.AcPayMethodRefund);
                }
                return result;
            }
            catch (System.Exception ex) {
                // Any exception is logged with the serialized request and turned into a plain
                // failure response.
                _logger.LogError(new Contracts.LogModelOut()
                {
                    Action = "Move.UpdateInvoice",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = (int)LogStatusType.Failed,
                    UserName = UserClaimsHelper.Username(User)
                });

                return new LanreVex.WebApi.Contracts.InvoiceUpdateResponseData
                {
                    Success = false
                };
            }
        }
    }
}
