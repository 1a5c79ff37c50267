/*
 * Serves invoice-type move documents over HTTP: loading one move with its linked documents,
 * attachments, workflow task and link data, checking fiscal sales book numbers, and creating,
 * updating and removing invoices. Create and update follow the same sequence: write the header
 * through the move manager, write each item through the move item manager, run the refund check
 * for one localization, recalculate sums, then create payment positions for fiscal retail
 * documents or demo users. Every action goes through injected managers, and the refund check and
 * inventory value change call _unitOfWork.Save themselves. GetById and UpdateInvoice catch
 * exceptions and log them rather than letting them reach the caller.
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
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient.Interfaces;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Controllers
{
    public partial class MoveController : ControllerBase
    {
        [HttpGet]
        [Route("GetById/{acKey?}")]
        public async Task<ActionResult<PaMove>> GetById(string acKey)
        {
            // An empty or missing key returns a template for a new move without reading any stored
            // move: current local time, exchange rate 1, RefCode "99", and the current user as
            // clerk, looked up by user id.
            if (String.IsNullOrEmpty(acKey))
            {
                var now = DateTime.Now;
                return new PaMove
                {
                    Date = now,
                    FxRate = 1,
                    RefCode = "99",
                    ClerkId = User.Id(),
                    Clerk = _mapper.ProjectTo<PaSysUser>(_userManager.Get().Where(x => x.AnUserId == User.Id())).FirstOrDefault()
                };
            }

            THeMove move = _theMoveManager.GetById(acKey);

            var localization = User.Localization();
            PaMove paMove = _mapper.Map<PaMove>(move, opt =>
            {
                // The localization goes into the mapping options so the mapping profile can read
                // it while it converts the entity.
                opt.Items[AutomapperOptVariables.Localization] = localization;
            });
            var testAllPeriods = _theMoveManager.TestAllPeriods(acKey, User.Id());

            // The tax period is shown as locked only when the period test returns a non-empty
            // Error, and that message is copied to TaxPeriodError; a null result counts as
            // unlocked.
            if (testAllPeriods == null || string.IsNullOrEmpty(testAllPeriods.Error))
            {
                paMove.IsTaxPeriodLocked = false;
            }
            else
            {
                paMove.IsTaxPeriodLocked = true;
                paMove.TaxPeriodError = testAllPeriods.Error;
            }

            paMove.LinkedDocs = _theMoveManager.GetLinkedDocuments(acKey).ToList();
            paMove.TransItems = _theMoveManager.GetMoveTransItems(acKey).ToList();

            if (paMove.LinkedDocuments != null)
            {
                for (int i = 0; i < paMove.LinkedDocuments.Count; i++)
                {
                    // One remote call per linked document, made with the caller's workflow API
                    // data built from the session cache.
                    var attachments = await _pAASApiDocumentClient.GetDocumentAttachments(User.WFApiData(_sessionCache), paMove.LinkedDocuments[i].Id.ToString());
                    if (attachments != null)
                    {
                        paMove.LinkedDocuments[i].Files = new List<PaFile>();
                        foreach (var attachment in attachments.Attachments)
                        {
                            byte[] imageData = null;

                            // Print bytes are fetched only while Files is still empty, so only a
                            // document's first attachment carries ByteArray. With three
                            // attachments, the first gets the printed stream and the other two get
                            // null.
                            if (paMove.LinkedDocuments[i].Files.Count == 0)
                            {
                                var paDocPrint = await _pAASApiDocumentClient.GetDocumentAttachmentPrint(User.WFApiData(_sessionCache), new DocumentPrintingRequest()
                                {
                                    DocumentKey = paMove.LinkedDocuments[i].Id,
                                    AttachmentId = attachment.AttachmentId,
                                    AttachmentGuid = attachment.AttachmentGuid
                                });

                                // A print result with an error leaves imageData null, but the
                                // attachment is still added to Files without bytes.
                                if (paDocPrint != null && String.IsNullOrEmpty(paDocPrint.Error))
                                {
                                    imageData = paDocPrint.Stream;
                                }
                            }

                            paMove.LinkedDocuments[i].Files.Add(new PaFile()
                            {
                                Id = attachment.AttachmentId,
                                DocumentKey = paMove.LinkedDocuments[i].Id,
                                DocumentAcKey = paMove.LinkedDocuments[i].AcKey,
                                Name = attachment.AttachmentName,
                                AttachmentId = attachment.AttachmentId,
                                AttachmentGuid = attachment.AttachmentGuid,
                                ByteArray = imageData
                            });

                            imageData = null;
                        }
                    }

                    // Only documents whose Status is not "F" are checked for a workflow task.
                    // ActiveTask holds a single value, so when several such documents have tasks,
                    // the last one in the list wins.
                    if (paMove.LinkedDocuments[i].Status != "F")
                    {
                        var taskId = _taskController.GetDocumentWorkflow(paMove.LinkedDocuments[i].AcKey)?.Value;
                        if (taskId != null)
                        {
                            var document = await _taskController.GetTask(taskId.Value, User);
                            paMove.ActiveTask = document;
                        }
                    }
                }
            }
            // Link lookups run inside this try, so a failure here is logged and the move is still
            // returned with whatever was filled in before the exception.
            try
            {
                // Two directions of cancellation links: moves this one was cancelled with (matched
                // by AcKey) and moves it was cancelled from (matched by the linked key).
                var invoiceCanceledWith = _linkMoveMove.GetMoveCancelByAcKey(paMove.AcKey).ToList();
                var invoiceCanceledFrom = _linkMoveMove.GetMoveCancelByAcKeyLnk(paMove.AcKey).ToList();

                if (invoiceCanceledWith != null)
                {
                    paMove.PaLinkAcKeyMove = _mapper.Map<List<PaLinkMoveMove>>(invoiceCanceledWith);
                }

                if (invoiceCanceledFrom != null)
                {
                    paMove.PaLinkAcKeyLnkMove = _mapper.Map<List<PaLinkMoveMove>>(invoiceCanceledFrom);
                }

                var orderConnections = _tHeLinkMoveItemOrderItemManager.GetByAcKey(paMove.AcKey);
                if (orderConnections != null)
                {
                    paMove.OrderConnections = _mapper.Map<List<PaConnectionData>>(orderConnections);
                    paMove.OrderConnections.ForEach(ordConn =>
                    {
                        var order = _theOrderManager.GetByAcKey(ordConn.Aclnkkey);
                        // The buyer order document types are fetched again for every connection.
                        // An order whose doc type is in that list is tagged FromBuyer, and any
                        // other is tagged FromSeller.
                        var buyerOrder = _documentTypeManager.GetBuyerOrdersDocTypes(String.Empty).Any(x => x.AcDocType == order.AcDocType);
                        if (buyerOrder)
                        {
                            ordConn.OrderType = OrderType.FromBuyer.ToString();
                        }
                        else
                        {
                            ordConn.OrderType = OrderType.FromSeller.ToString();
                        }

                        // The connection value is the order's amount for payment, stored as a
                        // string.
                        ordConn.Acvalue = order.AnForPay.ToString();
                    });
                }

                // Advance payment links whose key already appears in either cancellation list are
                // dropped, so a document is not shown twice. For example, a cancel link with
                // Aclnkkey "A1" removes an advance row with AcKey "A1".
                var advancePaymentConn = _vHeViewDocAdvanceManager.GetByAcWhereKey(paMove.AcKey).ToList().Where(x => !invoiceCanceledWith.Any(a => a.Aclnkkey == x.AcKey) && !invoiceCanceledFrom.Any(a => a.Ackey == x.AcKey)).ToList();
                if (advancePaymentConn != null)
                {
                    paMove.AdvancePaymentConnections = _mapper.Map<List<PaConnectionData>>(advancePaymentConn);
                }

                // Generic document links exclude keys already shown as cancellation links or
                // advance payment links, in the same way as the advance filter above.
                var docMoveConn = _vHeViewDocMoveManager.GetByWhereKey(paMove.AcKey).ToList().Where(x => !invoiceCanceledWith.Any(a => a.Aclnkkey == x.AcKey) && !invoiceCanceledFrom.Any(a => a.Ackey == x.AcKey) && !advancePaymentConn.Any(a => a.AcKey == x.AcKey));
                if (docMoveConn != null)
                {
                    paMove.DocMoveConnections = _mapper.Map<List<PaConnectionData>>(docMoveConn);
                }
            }
            catch (Exception e)
            {
                // The error is logged with the serialized key and the user, and is not rethrown;
                // the partly filled move below is still returned.
                _logger.LogError(new LogModelOut
                {
                    Action = "Move.GetById",
                    Area = ApplicationType.DOCUMENTS,
                    Domain = User.Domain(),
                    LogLevel = LogLevel.Error,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(acKey),
                    Status = LogStatus.ERROR,
                    UserName = User.Username()
                });

            }
            return paMove;
        }


        [HttpGet]
        [Route("CheckFiscalSalesBookExists/{fiscSalesBookDocNo}")]
        public ActionResult<bool> CheckFiscalSalesBookExists(string fiscSalesBookDocNo)
        {

            // Returns the manager's answer directly. CreateInvoice uses the same check before it
            // writes anything.
            return _theMoveManager.CheckFiscalSalesBookExists(fiscSalesBookDocNo);

        }

        [HttpPost]
        [Route("CreateInvoice")]
        public ActionResult<InvoiceCreateDataResponse> CreateInvoice(InvoiceCreateData data)
        {

            // A duplicate fiscal sales book number stops creation before any write and returns
            // Success false with FiscalSalesBookExists set.
            if (_theMoveManager.CheckFiscalSalesBookExists(data.FiscSalesBookDocNo))
            {
                return new InvoiceCreateDataResponse()
                {
                    Success = false,
                    FiscalSalesBookExists = true
                };
            }

            // Creates the header first. ItemsCreateResponse is initialised here so the list is
            // non-null even when creation fails.
            var response = _mapper.Map<InvoiceCreateDataResponse>(_theMoveManager.CreateInvoice(data));
            response.ItemsCreateResponse = new List<InvoiceItemCreateDataResponse>();
            if (response.Success && !String.IsNullOrEmpty(response.AcKey))
            {
                // The new move is re-read to get its protocol. The header is then written again as
                // an update carrying AcKey and Protocol, with the clerk taken from ClerkId if
                // given and the current user otherwise.
                var move = _theMoveManager.GetById(response.AcKey);
                data.AcKey = response.AcKey;
                data.Protocol = move.AcProtocol;
                _theMoveManager.UpdateInvoice(_mapper.Map<InvoiceUpdateData>(data), data.ClerkId != null ? (int)data.ClerkId : User.Id());

                if (data.InvoiceItems != null)
                {
                    data.InvoiceItems.ForEach(x =>
                    {
                        x.AcKey = data.AcKey;
                        x.Author = data.Author;
                        // Pack quantity is worked out from the ident and quantity before each item
                        // is written.
                        x.PackQuantity = _tHeMoveItemSerialNoManager.GetPackQty(x.Ident, x.Quantity);
                        InvoiceItemUpdateDataResponse itemCreateDataResponse = _theMoveItemManager.UpdateInvoiceItem(x, move, User.Id());

                        // 78 - Not enough item on the store
                        if (itemCreateDataResponse != null && !String.IsNullOrEmpty(itemCreateDataResponse.Error) && itemCreateDataResponse.Status == "78")
                        {
                            // On status "78" with an error, the line is written again with
                            // quantity 0 through the false-flag overload. The line still exists,
                            // and the original shortage message is carried over onto the new
                            // response.
                            x.Quantity = 0;
                            var isItemCreateDataResponse = _theMoveItemManager.UpdateInvoiceItem(x, move, User.Id(), false);
                            isItemCreateDataResponse.Error = itemCreateDataResponse.Error;
                            itemCreateDataResponse = isItemCreateDataResponse;
                        }

                        // Only a successful "T" result with no error is filled in with the set
                        // item's due-date flag, serial number and set type, read back from the
                        // stored item.
                        if (itemCreateDataResponse.Status == "T" && String.IsNullOrEmpty(itemCreateDataResponse.Error))
                        {
                            var itm = _theMoveItemManager.GetMoveItemWithExcise(itemCreateDataResponse.AcKey, itemCreateDataResponse.AnNo);
                            itemCreateDataResponse.DateDue = BooleanHelper.FlagToBoolean(itm.TheSetItemNavigationAcDateDue);
                            itemCreateDataResponse.SerialNo = itm.TheSetItemNavigationAcSerialNo;
                            itemCreateDataResponse.SetOfItemType = itm.TheSetItemTypeNavigationAcType;
                        }

                        response.ItemsCreateResponse.Add(_mapper.Map<InvoiceItemCreateDataResponse>(itemCreateDataResponse));

                        // Statuses other than "T" and "E" clear Success for the whole invoice. An
                        // error text with status "T" or "E" does not clear it.
                        if (itemCreateDataResponse.Status != "T" && itemCreateDataResponse.Status != "E")
                        {
                            response.Success = false;
                        }
                    });
                }

                // For the KohezijaFondovi localization, the refund document link is checked and
                // saved straight away.
                if (LanreVex.WebApi.Helpers.UserClaimsHelper.Localization(User) == SELTATIX.Contracts.Enums.Localization.Code.KohezijaFondovi)
                {
                    _tHeRefundManager.CheckRefundDoc(data.RefundRelatedDoc, data.AcKey, data.RefundRelatedDocDate, LanreVex.WebApi.Helpers.UserClaimsHelper.Id(User));
                    _unitOfWork.Save();
                }

                // The header is re-read after the item writes to return the reference, QId and
                // protocol.
                var moveUpdate = _theMoveManager.GetById(data.AcKey);
                response.Reference = moveUpdate.AcRefNo4;
                response.QId = moveUpdate.AnQid;
                response.Protocol = moveUpdate.AcProtocol;

                // Sums are recalculated after all items are written, so they cover every line
                // added above.
                _theMoveManager.MoveUpdateSum(response.AcKey, data.ClerkId != null ? (int)data.ClerkId : User.Id());

                // && binds tighter than ||, so this reads as (fiscal docs "T" and set "F" and type
                // "M") or demo user.
                if (moveUpdate.AcDocTypeNavigation?.AcFiscalDocs == "T"
                 && moveUpdate.AcDocTypeNavigation.AcSetOf == "F"
                 && moveUpdate.AcDocTypeNavigation.AcType == "M" || LanreVex.WebApi.Helpers.UserClaimsHelper.IsDemo(User) == true)
                {
                    _theMoveManager.CreateInvoicePaymentPos(data.AcKey, moveUpdate.AcCurrency, data.PaymentMethods, moveUpdate.AcDocTypeNavigation.AcPayMethodRefund);
                }
            }

            return response;
        }

        [HttpGet]
        [Route("RemoveInvoice/{acKey}")]
        public ActionResult<WholesaleRemoveResponseData> RemoveInvoice(string acKey)
        {
            // Removal is delegated entirely to the manager, and its result is mapped to the
            // response type.
            return _mapper.Map<WholesaleRemoveResponseData>(_theMoveManager.RemoveInvoice(acKey));
        }

        /// <summary>
        /// Invoice.UpdateInvoice
        /// </summary>
        [HttpPost]
        [Route("UpdateInvoice")]
        public ActionResult<InvoiceUpdateResponseData> UpdateInvoice(InvoiceUpdateData data)
        {
            // Any exception in the update is logged with the serialized request and turned into
            // Success false.
            try
            {
                // Sum of Duty × PriceForValue over "PrometInventura" lines updated with status
                // "T". It later replaces the move's AnValue.
                decimal newValue = 0;

                var move = _theMoveManager.GetById(data.AcKey);
                // Localization here comes from the first system parameter row, not from the user's
                // claims, and only controls the fiscal-status gate below.
                var localization = _tPaSysParamSysManager.Get().Select(p => p.AcLocalization).FirstOrDefault();

                // Editing is allowed when the fiscal status is "1" or "0", or when the system
                // localization is NoFiscalStatus or UJNGardPrihoda. For example, status "2" under
                // any other localization returns Success false; a missing move always does.
                if (move == null || (move.AcFiscStatus != "1" && move.AcFiscStatus != "0" && Localization.Parse(localization) != Localization.Code.NoFiscalStatus && Localization.Parse(localization) != Localization.Code.UJNGardPrihoda))
                {
                    return new InvoiceUpdateResponseData() { Success = false };
                }

                var updateResponse = _mapper.Map<InvoiceUpdateResponseData>(_theMoveManager.UpdateInvoice(_mapper.Map<InvoiceUpdateData>(data), data.ClerkId != null ? (int)data.ClerkId : User.Id(), User.Localization()));

                updateResponse.ItemsCreateResponse = new List<InvoiceItemCreateDataResponse>();
                // Items are processed only when the header update succeeded and Author is
                // non-empty.
                if (updateResponse.Success && !String.IsNullOrEmpty(data.Author))
                {
                    var moveItems = _theMoveItemManager.GetByAcKey(data.AcKey).ToList();
                    if (data.InvoiceItems != null)
                    {
                        foreach (var item in data.InvoiceItems)
                        {
                            item.AcKey = data.AcKey;
                            item.Author = data.Author;
                            item.PackQuantity = _tHeMoveItemSerialNoManager.GetPackQty(item.Ident, item.Quantity);

                            // An existing line matches on number and trimmed ident. Anything else
                            // is written through the default overload as a new line.
                            if (moveItems.Exists(x => x.AnNo == item.AnNo && x.AcIdent.Trim() == item.Ident.Trim()))
                            {
                                InvoiceItemUpdateDataResponse itemUpdateDataResponse = new InvoiceItemUpdateDataResponse();

                                if (data.Author == "PrometInventura")
                                {
                                    // For "PrometInventura", VAT, VAT codes and rebate are taken
                                    // from the stored inventory line, overriding what the request
                                    // sent.
                                    var goodInfo = _theMoveItemManager.GetInventoryItemById(item.AcKey, item.AnNo);
                                    item.VAT = (decimal)goodInfo.AnVat;
                                    item.VATCode = goodInfo.AcVatcode;
                                    item.VATCodeTR = goodInfo.AcVatcodeTr;
                                    item.Rabate = (decimal)goodInfo.AnRebate;

                                    itemUpdateDataResponse = _theMoveItemManager.UpdateInvoiceItem(item, move, User.Id(), false);

                                    if (itemUpdateDataResponse.Status == "T")
                                    {
                                        newValue = newValue + (item.Duty * item.PriceForValue);
                                    }
                                }
                                else
                                {
                                    itemUpdateDataResponse = _theMoveItemManager.UpdateInvoiceItem(item, move, User.Id(), false);
                                }

                                var moveItemUpdate = moveItems.FirstOrDefault(x => x.AnNo == item.AnNo);

                                // The match above guarantees a stored line with this number. A set
                                // of type "G" whose quantity changed has its component goods rows
                                // updated with flag "F".
                                if (item.SetItemType == "G" && item.Quantity != moveItemUpdate.AnQty)
                                {
                                    var itemCompGds = _theMoveItemManager.GetItemCompGds(item.AcKey, item.AnNo);
                                    foreach (var items in itemCompGds)
                                    {
                                        _theMoveItemManager.UpdateItemCompGdsQty(items, User.Id(), "F");
                                    }
                                }

                                updateResponse.ItemsCreateResponse.Add(_mapper.Map<InvoiceItemCreateDataResponse>(itemUpdateDataResponse));

                                // Existing lines are judged more strictly than on create: any
                                // status other than "T", or any error text, clears Success.
                                if (itemUpdateDataResponse.Status != "T" || !String.IsNullOrEmpty(itemUpdateDataResponse.Error))
                                {
                                    updateResponse.Success = false;
                                }

                                // Single throws if two stored lines share both number and ident,
                                // and the outer catch then returns Success false.
                                var moveItemRemove = moveItems.Single(x => x.AnNo == item.AnNo && x.AcIdent.Trim() == item.Ident.Trim());
                                moveItems.Remove(moveItemRemove);
                            }
                            else
                            {
                                var itemUpdateDataResponse = _theMoveItemManager.UpdateInvoiceItem(item, move, User.Id());

                                // A failed new line appends its error on a new line of
                                // updateResponse.Error, clears Success, and adds no item response.
                                if (itemUpdateDataResponse.Status != "T")
                                {
                                    if (!string.IsNullOrEmpty(itemUpdateDataResponse.Error))
                                    {
                                        updateResponse.Error = updateResponse.Error + "\n" + itemUpdateDataResponse.Error;
                                    }
                                    updateResponse.Success = false;
                                    continue;
                                }

                                updateResponse.ItemsCreateResponse.Add(_mapper.Map<InvoiceItemCreateDataResponse>(itemUpdateDataResponse));
                            }
                        }

                        // Stored lines the request did not mention are deleted. When InvoiceItems
                        // is null this does not run, so stored lines are kept.
                        moveItems.ForEach(x => _theMoveItemManager.RemoveInvoiceItem(_mapper.Map<InvoiceItemRemoveData>(x)));
                    }
                }

                if (LanreVex.WebApi.Helpers.UserClaimsHelper.Localization(User) == SELTATIX.Contracts.Enums.Localization.Code.KohezijaFondovi)
                {
                    _tHeRefundManager.CheckRefundDoc(data.RefundRelatedDoc, data.AcKey, data.RefundRelatedDocDate, LanreVex.WebApi.Helpers.UserClaimsHelper.Id(User));
                    _unitOfWork.Save();
                }

                // For inventory updates, the move value is replaced by the sum built above and
                // saved.
                if (data.Author == "PrometInventura")
                {
                    move.AnValue = newValue;
                    _unitOfWork.Save();
                }

                // The note clerk is always the current user, even when ClerkId names someone else.
                move.AnNoteClerk = User.Id();

                _theMoveManager.MoveUpdateSum(updateResponse.AcKey, data.ClerkId != null ? (int)data.ClerkId : User.Id());
                // The POS-financial-only flag on the document type set widens the fiscal
                // condition. Demo users again bypass the whole test because of how || groups.
                var setDoc = _tPaSetDocTypeHeManager.GetById(move.AcDocType);
                if (move.AcDocTypeNavigation != null
                 && (move.AcDocTypeNavigation.AcFiscalDocs == "T" || (setDoc != null && setDoc.AbPOSFinancialOnly.GetValueOrDefault()))
                 && move.AcDocTypeNavigation.AcSetOf == "F"
                 && move.AcDocTypeNavigation.AcType == "M" || LanreVex.WebApi.Helpers.UserClaimsHelper.IsDemo(User) == true)
                {
                    _theMoveManager.CreateInvoicePaymentPos(data.AcKey, move.AcCurrency, data.PaymentMethods, move.AcDocTypeNavigation.AcPayMethodRefund);
                }

                return updateResponse;
            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "Move.UpdateInvoice",
                    Area = ApplicationType.DOCUMENTS,
                    Domain = User.Domain(),
                    LogLevel = LogLevel.Error,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = LogStatus.ERROR,
                    UserName = User.Username()
                });

                // The caller only sees Success false; the exception details are in the log entry
                // above.
                return new InvoiceUpdateResponseData() { Success = false };
            }

        }
    }
}
