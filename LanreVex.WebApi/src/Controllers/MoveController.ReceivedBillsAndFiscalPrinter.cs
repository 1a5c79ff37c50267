/*
 * Serves the HTTP endpoints for received bills, price-change documents, inventory confirmation,
 * fiscal printer commands, approval and a pre-delete check, mostly passing requests to managers
 * and mapping their results with AutoMapper. Creating a received bill first creates the invoice
 * header and then runs UpdateReceivedBill on the new key, so item handling lives in one place. The
 * update pairs incoming items with stored items by number and ident: it updates matches, creates
 * new ones, deletes stored rows no longer sent, then recomputes the bill's sums. Price-change and
 * inventory confirmation persist extra flags through the shared unit of work after the manager
 * reports success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WFClient.Interfaces;
using WFApiContracts = LanreVex.WFApi.Contracts;

namespace LanreVex.WebApi.Controllers
{
    public partial class MoveController : ControllerBase
    {
        [HttpPost("GetReceivedBills")]
        public PagedResultReceivedBills<PaMove> GetReceivedBills(PaMoveListRequest data)
        {
            // The sort is prepared on the request before it goes to the manager, with AdTimeIns
            // passed as the column name.
            data.PrepareSort("AdTimeIns");

            var result = _theMoveManager.GetReceivedBills(data);

            // The count and the three sums are taken over the whole unpaged result, while Items
            // holds only the requested page, so the totals describe every matching bill and not
            // just the visible rows.
            return new PagedResultReceivedBills<PaMove>
            {
                TotalItems = result.Count(),
                Items = _mapper.Map<List<PaMove>>(result.Paginate(data), opt => opt.Items[AutomapperOptVariables.Localization] = User.Localization()),
                SumAmount = result.Sum(s => s.AnValue),
                SumVat = result.Sum(s => s.AnVatin),
                SumAmountWithVat = result.Sum(s => s.AnForPay),
            };
        }

        [HttpPost("CreateReceivedBill")]
        public ActionResult<InvoiceCreateDataResponse> CreateReceivedBill(ReceivedBillUpdateData data)
        {
            // The request is mapped to InvoiceCreateData for the manager, and the manager's result
            // is mapped to the response type.
            var result = _mapper.Map<InvoiceCreateDataResponse>(_theMoveManager.CreateInvoice(_mapper.Map<InvoiceCreateData>(data)));

            // If creation fails or returns no key, the creation response is returned unchanged and
            // no items are written.
            if (result.Success && !string.IsNullOrEmpty(result.AcKey))
            {
                var move = _theMoveManager.GetById(result.AcKey);

                data.AcKey = result.AcKey;
                // The protocol of the newly stored move is copied into the request so the
                // following update works on the created header.
                data.Protocol = move.AcProtocol;

                // The creation response is replaced by the update response, so the caller receives
                // per-item results and the final success flag.
                result = _mapper.Map<InvoiceCreateDataResponse>(UpdateReceivedBill(data).Value);
                // The reference is read again after the update because the update step can change
                // the stored move.
                result.Reference = _theMoveManager.GetById(result.AcKey).AcRefNo4;
            }

            return result;
        }

        [HttpPost("UpdateReceivedBill")]
        public ActionResult<InvoiceUpdateResponseData> UpdateReceivedBill(ReceivedBillUpdateData data)
        {
            // If ClerkId is absent, the current user's id is used. The same fallback is passed to
            // the sum recalculation at the end.
            var result = _mapper.Map<InvoiceUpdateResponseData>(_theMoveManager.UpdateInvoice(
                _mapper.Map<InvoiceUpdateData>(data), 
                data.ClerkId.HasValue ? data.ClerkId.Value : User.Id()));

            // Items are reconciled only when the header update succeeds. The sum recalculation
            // below runs in either case.
            if (result.Success)
            {
                var move = _theMoveManager.GetById(data.AcKey);

                // The list is a mutable copy. Each matched row is removed from it, so whatever
                // remains after the loop is a stored item the request no longer contains.
                var items = _theMoveItemManager.GetByAcKey(data.AcKey).ToList();

                result.ItemsCreateResponse = new List<InvoiceItemCreateDataResponse>();

                foreach (var item in data.Items)
                {
                    // update item

                    item.AcKey = data.AcKey;
                    item.Author = data.Author;
                    // The pack quantity is derived from the item's ident and quantity before the
                    // item is saved.
                    item.PackQuantity = _tHeMoveItemSerialNoManager.GetPackQty(item.Ident, item.Quantity);

                    // Idents are trimmed on both sides, so a stored "ABC  " matches a sent "ABC"
                    // with the same AnNo.
                    if (items.Exists(x => x.AnNo == item.AnNo && x.AcIdent.Trim() == item.Ident.Trim()))
                    {
                        // The final false updates an existing item. The create branch passes true
                        // to the same method.
                        var itemUpdateResult = _theMoveItemManager.UpdateInvoiceItem(item, move, User.Id(), false);

                        // Single throws if more than one stored row has the same number and
                        // trimmed ident.
                        var itemToRemove = items.Single(x => x.AnNo == item.AnNo && x.AcIdent.Trim() == item.Ident.Trim());
                        items.Remove(itemToRemove);

                        result.ItemsCreateResponse.Add(_mapper.Map<InvoiceItemCreateDataResponse>(itemUpdateResult));

                        // An item status other than "T", or any error text, marks the whole
                        // response as failed. The loop still processes the remaining items.
                        if (itemUpdateResult.Status != "T" ||
                            !string.IsNullOrEmpty(itemUpdateResult.Error))
                        {
                            result.Success = false;
                        }
                    }
                    else
                    {
                        // create item

                        var itemCreateResult = _theMoveItemManager.UpdateInvoiceItem(item, move, User.Id(), true);

                        result.ItemsCreateResponse.Add(_mapper.Map<InvoiceItemCreateDataResponse>(itemCreateResult));

                        if (itemCreateResult.Status != "T" ||
                            !string.IsNullOrEmpty(itemCreateResult.Error))
                        {
                            result.Success = false;
                        }
                    }
                }

                // Stored items left unmatched are removed, so the bill ends up holding exactly the
                // items sent in this request.
                items.ForEach(x =>
                {
                    _theMoveItemManager.RemoveInvoiceItem(_mapper.Map<InvoiceItemRemoveData>(x));
                });
            }

            // Sums are recalculated using the key from the update response.
            _theMoveManager.MoveUpdateSumReceivedBills(result.AcKey, data.Purchase, data.ClerkId.HasValue ? data.ClerkId.Value : User.Id());

            return result;
        }

        [HttpPost("GetPriceChangeList")]
        public PagedResult<PaMove> GetPriceChangeList(PaMoveListRequest data)
        {
            data.PrepareSort("AdTimeIns");

            var result = _theMoveManager.GetPriceChangeList(data);

            // Follows the same paging pattern as GetReceivedBills, without totals.
            return new PagedResult<PaMove>
            {
                TotalItems = result.Count(),
                Items = _mapper.Map<List<PaMove>>(result.Paginate(data), opt => opt.Items[AutomapperOptVariables.Localization] = User.Localization())
            };
        }

        [HttpGet("CreatePriceChangeDoc")]
        public ActionResult<string> CreatePriceChangeDoc([FromQuery] CreatePriceChangeRequest data)
        {
            // The document is created for the current user, and the manager's string is returned
            // as is.
            return _theMoveManager.CreatePriceChangeDoc(data, User.Id());
        }

        [HttpGet("IsPriceChangeValid/{acKey}")]
        public ActionResult<IsPriceChangeValidResponse> IsPriceChangeValid(string acKey)
        {
            // If no move exists for the key, the response keeps only AcKey, with IsValid at its
            // default and no Error.
            var result = new IsPriceChangeValidResponse
            {
                AcKey = acKey
            };

            var move = _mapper.Map<PaMoveInvoice>(_theMoveManager.GetById(acKey), opt => opt.Items[AutomapperOptVariables.Localization] = User.Localization());

            if(move != null)
            {
                result.IsValid = true;

                // The checks run in order, and only the first failing one is reported: status "P"
                // gives AlreadyConfirmed, then linked documents, then duplicated idents.
                if(move.Status == "P")
                {
                    result.Error = PriceChangeValidationError.AlreadyConfirmed;
                }
                else
                {
                    var getNotApprovedPriceChange = _tHeLinkMoveItemMoveItemManager.GetById(acKey);
                    if (getNotApprovedPriceChange.Count() > 0)
                    {
                        result.Error = PriceChangeValidationError.HasLinkedDocuments;
                    }
                    else
                    {
                        var hasDupplicates = _theMoveItemManager.HasDupplicates(acKey);

                        if(hasDupplicates)
                        {
                            result.Error = PriceChangeValidationError.DuplicatedIdents;
                        }
                    }
                }

                // Any recorded error turns IsValid back to false.
                if (result.Error.HasValue)
                {
                    result.IsValid = false;
                    return result;
                }
            }     

            return result;
        }

        [HttpPost("ConfirmPriceChange")]
        public ActionResult<bool> ConfirmPriceChange(GetByIdRequest data)
        {
            // Only when the manager confirms is the move flagged with AcVerifiedPrices "T". A
            // false result leaves the flag untouched.
            var result = _theMoveManager.ConfirmPriceChange(data, User.Id());
            if (result)
            {
                var move = _theMoveManager.GetById(data.Id);
                move.AcVerifiedPrices = "T";
                // Saving through the unit of work is what persists the flag change made on the
                // tracked move.
                _unitOfWork.Save();
            }

            return result;
        }


        [HttpPost("InventoryState")]
        public ActionResult<bool> InventoryState(InventoryStateRequest data)
        {
            return _theMoveManager.InventoryState(data, User.Id());
        }


        [HttpPost("ConfirmInventory")]
        public ActionResult<InventoryConfirmResponse> ConfirmInventory(ConfirmInventoryRequest data)
        {
            // Receiver, date, department and the two document types are taken from the stored move
            // and overwrite whatever the request carried.
            var move = _theMoveManager.GetById(data.AcKey);

            if(move != null)
            {
                data.Receiver = move.AcReceiver;
                // AdDate.Value throws if the stored move has no date.
                data.Date = move.AdDate.Value;
                data.Department = move.AcDept;

                data.DocTypeV = move.AcDocTypeNavigation.AcDocTypeRef;
                data.DocTypeM = move.AcDocTypeNavigation.AcDocTypeWaste;
            }

            var result = _theMoveManager.ConfirmInventory(data, User.Id());

            // After a successful confirmation, the receiver subject's inventory date is set to the
            // move's date and saved.
            if (result.Success)
            {
                var subject = _subjectManager.GetById(move.AcReceiver);
                subject.AdDateInvent = data.Date;

                _unitOfWork.Save();
            }

            return result;
        }

        /// <summary>
        /// Each fiscal printer endpoint forwards to the fiscalization client with API data built
        /// from the user and the session cache, plus the user id and machine name, then maps the
        /// reply to the response type.
        /// </summary>
        [HttpGet("PrinterCut/{docType}/{machineName}")]
        public async Task<ActionResult<FiscalPrinterResponse>> PrinterCut(string docType, string machineName)
        {
            var data = _mapper.Map<FiscalPrinterResponse>(await _fiscalizationClient.PrinterCut(User.WFApiData(_sessionCache), docType, User.Id(), machineName));

            return data;
        }

        [HttpGet("XReport/{docType}/{machineName}")]
        public async Task<ActionResult<FiscalPrinterResponse>> XReport(string docType, string machineName)
        {
            var data = _mapper.Map<FiscalPrinterResponse>(await _fiscalizationClient.GetXReportFiscalPrinterRequests(User.WFApiData(_sessionCache), docType, User.Id(), machineName));

            return data;
        }

        [HttpGet("PReport/{docType}/{dateFrom}/{dateTo}/{machineName}")]
        public async Task<ActionResult<FiscalPrinterResponse>> PReport(string docType, DateTime dateFrom, DateTime dateTo, string machineName)
        {
            // The dates are bound from route segments and passed to the client unchanged.
            var data = _mapper.Map<FiscalPrinterResponse>(await _fiscalizationClient.GetPReportFiscalPrinterRequests(User.WFApiData(_sessionCache), docType,  dateFrom, dateTo, User.Id(), machineName));

            return data;
        }

        [HttpGet("ZReport/{docType}/{machineName}")]
        public async Task<ActionResult<FiscalPrinterResponse>> ZReport(string docType, string machineName)
        {
            var data = _mapper.Map<FiscalPrinterResponse>(await _fiscalizationClient.GetZReportFiscalPrinterRequests(User.WFApiData(_sessionCache), docType, User.Id(), machineName));

            return data;
        }

        [HttpGet("FiscalPrinterDeposit/{docType}/{amount}/{machineName}")]
        public async Task<ActionResult<FiscalPrinterResponse>> FiscalPrinterDeposit(string docType, double amount, string machineName)
        {
            var data = _mapper.Map<FiscalPrinterResponse>(await _fiscalizationClient.PrinterDeposit(User.WFApiData(_sessionCache), docType, amount, User.Id(), machineName));

            return data;
        }

        [HttpGet("FiscalPrinterOpenDrawer/{docType}/{machineName}")]
        public async Task<ActionResult<FiscalPrinterResponse>> FiscalPrinterOpenDrawer(string docType, string machineName)
        {
            // Here the user id comes before docType in the client call, unlike the other printer
            // calls.
            var data = _mapper.Map<FiscalPrinterResponse>(await _fiscalizationClient.PrinterOpenDrawer(User.WFApiData(_sessionCache), User.Id(), docType, machineName));

            return data;
        }

        [HttpGet("DocTypeSupportedMethods/{docType}/{machineName}")]
        public async Task<ActionResult<DocTypeSupportedMethods>> GetDocTypeSupportedMethods(string docType, string machineName)
        {
            var data = _mapper.Map<DocTypeSupportedMethods>(await _fiscalizationClient.DocTypeSupportedMethods(User.WFApiData(_sessionCache), docType, User.Id(), machineName));

            return data;
        }

        [HttpGet("{acKey}/approve")]
        public ActionResult<StatusResponse> Approve(string acKey)
        {
            // Approve only changes tracked state. The following Save persists it.
            _theMoveManager.Approve(acKey);
            _unitOfWork.Save();

            return StatusResponse.Ok();
        }

        [HttpGet("InvoiceCheckForDelete/{acKey}/{type}/{anNo?}")]
        public ActionResult<CanDeleteResponse> InvoiceCheckForDelete(string acKey, string type, int? anNo)
        {
            // Each check below is independent and only sets flags, so several reasons can be
            // reported together. ShowError is raised whenever any check blocks the deletion.
            var result = new CanDeleteResponse();

            var cashRegItems = _cashRegManager.GetItemsByAcKeyAndType(acKey, type);

            if (cashRegItems != null && cashRegItems.Count() > 0)
            {
                result.ShowError = true;
                result.HasCashExpenditureOrTransfer = true;
            }

            // Type "I" also blocks deletion when the move is used by a pay order or has foreign
            // payment transaction links.
            if (type == "I")
            {
                var payOrder = _tHePayOrderManager.CheckIfMoveIdUsed(acKey);
                var fgnPayTransMove = _tHeLinkPayFgnTransMoveManager.GetByLnkKey(acKey);

                if ((payOrder != null && payOrder.IsPayorderExist) || (fgnPayTransMove != null && fgnPayTransMove.Count() > 0))
                {
                    result.ShowError = true;
                    result.HasCashExpenditureOrTransfer = true;
                }
            }

            // A document that is not the last one cannot be deleted without ShowError.
            result.IsLastDoc = _theMoveManager.CheckIfLastDoc(acKey, null);

            if (!result.IsLastDoc)
            {
                result.ShowError = true;
            }

            var move = _theMoveManager.GetById(acKey);
            var documentType = _documentTypeManager.GetDocumentTypeById(move.AcDocType);
            // Only internal-movement document types are checked for a linked summary document.
            if (documentType.AcIsInternalMovmnt == "T")
            {
                var linkForInternalMove = _tHeLinkMoveItemMoveItemManager.CheckForSummaryDocByAckey(acKey);

                if (linkForInternalMove != null)
                {
                    result.ShowError = true;
                    result.HasConnectedSummaryDocument = true;
                    result.AcKey = linkForInternalMove.Ackey;
                }
            }

            // A storno link overwrites any AcKey already set by the summary-document check.
            var linkForMoveStorno = _theMoveManager.CheckMoveItemStorno(acKey).Trim();

            if (!string.IsNullOrEmpty(linkForMoveStorno))
            {
                result.ShowError = true;
                result.HasConnectedCredit = true;
                result.AcKey = linkForMoveStorno;
            }

            IEnumerable<THeLinkMoveItemMoveItem> linkForMove;

            // With anNo, only links for that line number are read. Without it, all links of the
            // key with type "0" are read.
            if (anNo != null) linkForMove = _tHeLinkMoveItemMoveItemManager.GetByAcLnkKeyAndAnLnkNo(acKey, anNo.Value, "0").ToList();
            else linkForMove = _tHeLinkMoveItemMoveItemManager.GetByAcLnkKeyAndType(acKey, "0").ToList();

            if (linkForMove != null && linkForMove.Count() > 0)
            {
                result.ShowError = true;
                result.HasConnectedTrafficDocument = true;
                result.ConnectedTrafficAcKey = linkForMove.First().Ackey;
                // The range is built from the first and last link numbers, for example "3 - 7". A
                // single link gives "3 - 3".
                result.ConnectedTrafficAnNo = linkForMove.First().Anno.ToString()+" - "+ linkForMove.Last().Anno.ToString();
            }

            return result;
        }
    }
}
