/*
 * Exposes HTTP endpoints on the move controller for transfers, cash-register payments, commission
 * checks, reverse-charge tax checks and advance payments. Each action hands the work to manager
 * objects held by the controller and, where the contract type differs, maps the result through
 * AutoMapper. The two list endpoints page the manager's result in memory and add totals computed
 * over the whole unpaged set. Most actions catch any exception, log a LogModelOut with the user,
 * domain and request, and answer 404 Not Found. CreateTransfer is the one multi-step flow: it
 * creates the move, updates the header, updates each item, then recomputes the move's sums.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Linq;
using System.Collections.Generic;
using AutoMapper;
using Newtonsoft.Json;

using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApiDomain.Extensions;

using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Managers;

namespace LanreVex.WebApi.Controllers
{

    public partial class MoveController : ControllerBase
    {
        /// <summary>
        /// Returns true when the key is already referenced by any of three sources: a pay order, a
        /// foreign-transfer link, or a cash-register entry of the given type. One match is enough,
        /// but all three lookups run before the check. This action has no try/catch, so a failing
        /// lookup propagates to the caller.
        /// </summary>
        [HttpGet("InvoiceCheckForCashExpenditureOrTransfer/{acKey}/{type}")]
        public ActionResult<bool> InvoiceCheckForCashExpenditureOrTransfer(string acKey, string type)
        {
            var payorder = _tHePayOrderManager.CheckIfMoveIdUsed(acKey);
            var moveLinkPayFgxTransMove = _tHeLinkPayFgnTransMoveManager.GetByLnkKey(acKey);
            var cashReg = _cashRegManager.GetItemsByAcKeyAndType(acKey, type);

            // A null result and an empty collection both count as "not referenced", so neither
            // causes an error or a true result.
            if (
                (payorder != null && payorder.IsPayorderExist) ||
                ((moveLinkPayFgxTransMove != null && moveLinkPayFgxTransMove.Count() > 0)) ||
                ((cashReg != null && cashReg.Count() > 0))
                )
            {
                return true;
            }

            return false;
        }

        [HttpPost]
        [Route("GetTransfers")]
        public PagedResult<PaMove> GetTransfers(PaMoveListRequest data)
        {
            // The sort is prepared with AdTimeIns before the manager query runs, so both the query
            // and Paginate see the prepared ordering.
            data.PrepareSort("AdTimeIns");

            var result = _theMoveManager.GetTransfers(data);

            var paginatedResult = new PagedResult<PaMove>();
            // TotalItems counts the full result rather than the page, so the client can work out
            // the page count. The result is enumerated several times: for Count, Paginate and the
            // three sums.
            paginatedResult.TotalItems = result.Count();
            // Only the current page is mapped. The user's localization goes to the mapping under
            // the AutomapperOptVariables.Localization key.
            paginatedResult.Items = _mapper.Map<List<PaMove>>(result.Paginate(data), opt => opt.Items[AutomapperOptVariables.Localization] = User.Localization());
            // The totals cover every matching row, not just the page. Sum is net of VAT. For rows
            // (AnForPay 122, AnVat 22) and (61, 11), this gives Sum 150, SumVat 33 and SumWithVat
            // 183.
            paginatedResult.Sum = result.Sum(s => s.AnForPay - s.AnVat);
            paginatedResult.SumVat = result.Sum(s => s.AnVat);
            paginatedResult.SumWithVat = result.Sum(s => s.AnForPay);


            return paginatedResult;
        }

        [HttpPost]
        [Route("CreateTransfer")]
        public ActionResult<InvoiceCreateDataResponse> CreateTransfer(InvoiceCreateData data)
        {
            // The transfer is created through the invoice-creation path, and the manager's result
            // is mapped to the response.
            var mappedResult = _mapper.Map<InvoiceCreateDataResponse>(_theMoveManager.CreateInvoice(data));

            // Reset to an empty list, so a failed creation still returns an empty item list rather
            // than whatever the mapping set.
            mappedResult.ItemsCreateResponse = new List<InvoiceItemCreateDataResponse>();

            // The follow-up updates run only when creation succeeded and produced a key to attach
            // them to.
            if (mappedResult.Success && !string.IsNullOrEmpty(mappedResult.AcKey))
            {
                // The new key is written back into the request so the header update and every item
                // update target the move just created.
                data.AcKey = mappedResult.AcKey;
                data.Author = data.Author;
                // The header is updated with the request mapped to InvoiceUpdateData, on behalf of
                // the current user.
                _theMoveManager.UpdateInvoice(_mapper.Map<InvoiceUpdateData>(data), User.Id());

                // The move is loaded once, after the header update, and the same instance is
                // passed to every item update.
                var move = _theMoveManager.GetById(data.AcKey);

                data.InvoiceItems.ForEach(x =>
                {
                    x.AcKey = data.AcKey;
                    var resultItem = _theMoveItemManager.UpdateInvoiceItem(x, move, User.Id());
                    mappedResult.ItemsCreateResponse.Add(_mapper.Map<InvoiceItemCreateDataResponse>(resultItem));
                    // Any item whose Status is not "T" sets overall Success to false, but the loop
                    // keeps going and earlier items stay updated. For statuses T, X, T, all three
                    // responses are returned and Success is false.
                    if (resultItem.Status != "T")
                    {
                        mappedResult.Success = false;
                    }
                   
                });
                // The move is reloaded after the item updates so the reference comes from its
                // current AcRefNo4.
                mappedResult.Reference = _theMoveManager.GetById(mappedResult.AcKey).AcRefNo4;
            }
            // Sums are recomputed outside the success branch, so this runs whatever the creation
            // outcome was, using whatever AcKey the response carries. A ClerkId in the request
            // takes precedence over the current user.
            _theMoveManager.MoveUpdateSum(mappedResult.AcKey, data.ClerkId.HasValue ? data.ClerkId.Value : User.Id());
            return (mappedResult);
        }
        [HttpGet]
        [Route("CashRegCalcPayed/{acKey}/{type}")]
        public ActionResult<CashRegCalcPayedResponse> CashRegCalcPayed(string acKey, string type)
        {
            // Any exception here is logged and answered with 404, so the caller cannot tell a
            // missing record apart from any other failure.
            try
            {
                return _theMoveManager.CashRegCalcPayed(acKey, type);
            }
            catch (Exception ex)
            {
                // The log's Request field holds the key and type joined by a comma.
                _logger.LogError(new LogModelOut()
                {
                    Action = $"Move.{nameof(CashRegCalcPayed)}",
                    Area = (int)LogAreaType.API,
                    Domain = User.Domain(),
                    LogLevel = (int)LogLevelType.Error,
                    Message = ex.Message,
                    Request = $"{acKey}, {type}",
                    Status = (int)LogStatusType.Failed,
                    UserName = User.Username()
                });

                return NotFound();
            }
        }

        [HttpPost]
        [Route("CashRegCreFromMove")]
        public ActionResult<CashRegCreFromMoveResponse> CashRegCreFromMove(CashRegCreFromMoveRequest data)
        {
            try
            {
                // Equal amounts choose CashRegCreFromMove. Any difference, for example ToPay 100
                // with LeftToPay 40, chooses CashRegCreFromMoveNext. Both paths map their result
                // to the same response type.
                if (data.LeftToPay == data.ToPay)
                {
                    var result = _theMoveManager.CashRegCreFromMove(data,User.Id()); 
                    return _mapper.Map<CashRegCreFromMoveResponse>(result);
                }
                else
                {
                    var result = _theMoveManager.CashRegCreFromMoveNext(data, User.Id());
                    return _mapper.Map<CashRegCreFromMoveResponse>(result);
                }
            

            }
            catch (Exception ex)
            {
                // The whole request is serialized to JSON for the log, so the logged entry shows
                // every field that was posted.
                _logger.LogError(new LogModelOut()
                {
                    Action = $"Move.{nameof(CashRegCreFromMove)}",
                    Area = (int)LogAreaType.API,
                    Domain = User.Domain(),
                    LogLevel = (int)LogLevelType.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = (int)LogStatusType.Failed,
                    UserName = User.Username()
                });

                return NotFound();
            }
        }

        [HttpPost]
        [Route("CommissionCheckPrepareData")]
        public ActionResult<CommissionPrepareResponse> CommissionCheckPrepareData(CommissionCheckData data)
        {
            try
            {
                // The prepare step passes no user id, unlike CommissionCheckCreate, which receives
                // the same CommissionCheckData together with the current user.
                return _theMoveManager.CommissionCheckPrepareData(data);
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = $"Move.{nameof(CommissionCheckPrepareData)}",
                    Area = (int)LogAreaType.API,
                    Domain = User.Domain(),
                    LogLevel = (int)LogLevelType.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(data),                    
                    Status = (int)LogStatusType.Failed,
                    UserName = User.Username()
                });

                return NotFound();
            }
        }

        [HttpPost]
        [Route("CommissionCheckCreate")]
        public ActionResult<CommissionCreateResponse> CommissionCheckCreate(CommissionCheckData data)
        {
            try
            {
                // The create step takes the same request shape as the prepare step and adds the
                // current user's id.
                return _theMoveManager.CommissionCheckCreate(data,User.Id());
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = $"Move.{nameof(CommissionCheckCreate)}",
                    Area = (int)LogAreaType.API,
                    Domain = User.Domain(),
                    LogLevel = (int)LogLevelType.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = (int)LogStatusType.Failed,
                    UserName = User.Username()
                });

                return NotFound();
            }
        }

        [HttpPost]
        [Route("CheckForMoveTaxReverseItems")]
        public ActionResult<MoveGetOutSumResponse?> CheckForMoveTaxReverseItems(MoveGetOutSumRequest data)
        {
            try
            {
                // MoveGetOutSum is called only when the move has an item found by the
                // VAT-calc-receiver lookup. Otherwise the action returns no body.
                var moveItem = _theMoveItemManager.GetByAcKeyVatCalcReceiver(data.AcKey);
                if (moveItem is not null)
                {
                    return _theMoveManager.MoveGetOutSum(data, User.Id()); 
                }
                // The cast is needed because a bare null would match both implicit conversions
                // into ActionResult<T> and not compile. The cast selects the conversion from the
                // value type. Under the default output formatters, a null value is written as 204
                // No Content.
                return null as MoveGetOutSumResponse;
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = $"Move.{nameof(CheckForMoveTaxReverseItems)}",
                    Area = (int)LogAreaType.API,
                    Domain = User.Domain(),
                    LogLevel = (int)LogLevelType.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = (int)LogStatusType.Failed,
                    UserName = User.Username()
                });

                return NotFound();
            }
        }

        [HttpPost]
        [Route("CheckForReceivedBillTaxReverseItems")]
        public ActionResult<MoveGetInSumResponse> CheckForReceivedBillTaxReverseItems(MoveGetInSumRequest data)
        {
            try
            {
                // This is the incoming-bill counterpart of the previous check. It uses the VatTr
                // receiver lookup and MoveGetInSum, and returns no body when no such item exists.
                var moveItemVatTr = _theMoveItemManager.GetByAcKeyVatTrCalcReceiver(data.AcKey);
                if(moveItemVatTr is not null)
                {
                    return _theMoveManager.MoveGetInSum(data, User.Id()); 
                }
                return null as MoveGetInSumResponse;

            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = $"Move.{nameof(CheckForReceivedBillTaxReverseItems)}",
                    Area = (int)LogAreaType.API,
                    Domain = User.Domain(),
                    LogLevel = (int)LogLevelType.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = (int)LogStatusType.Failed,
                    UserName = User.Username()
                });

                return NotFound();
            }
        }

        #region used for advance invoices - contract v2
        /// <summary>
        /// Same sorting, paging and totals as GetTransfers, but the rows come from the manager's
        /// advance-payment query.
        /// </summary>
        [HttpPost]
        [Route("GetAdvancePayments")]
        public PagedResult<PaMove> GetAdvancePayments(PaMoveListRequest data)
        {
            data.PrepareSort("AdTimeIns");

            var result = _theMoveManager.GetAdvancePayments(data);

            var paginatedResult = new PagedResult<PaMove>();
            paginatedResult.TotalItems = result.Count();
            paginatedResult.Items = _mapper.Map<List<PaMove>>(result.Paginate(data), opt => opt.Items[AutomapperOptVariables.Localization] = User.Localization());
            paginatedResult.Sum = result.Sum(s => s.AnForPay - s.AnVat);
            paginatedResult.SumVat = result.Sum(s => s.AnVat);
            paginatedResult.SumWithVat = result.Sum(s => s.AnForPay);


            return paginatedResult;
        }

        [HttpPost]
        [Route("CreateAdvancePayment")]
        public ActionResult<AdvancePaymentCreateResponse> CreateAdvancePayment(AdvancePaymentCreateRequest data)
        {
            try
            {
                // The advance payment is created on behalf of the current user, and the manager's
                // response is returned without mapping.
                return _theMoveManager.CreateAdvancePayment(data, User.Id());
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = $"Move.{nameof(CreateAdvancePayment)}",
                    Area = (int)LogAreaType.API,
                    Domain = User.Domain(),
                    LogLevel = (int)LogLevelType.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = (int)LogStatusType.Failed,
                    UserName = User.Username()
                });

                return NotFound();
            }
        }

        [HttpGet]
        [Route("GetAdvancePaymentsForOrder/{id}")]
        public ActionResult<List<PaLinkMoveItemOrderItem>> GetAdvancePaymentsForOrder(string id)
        {
            try
            {
                var advancePayments = _tHeLinkMoveItemOrderItemManager.GetAdvancePaymentsById(id);
                  // A null from the manager is passed through as a null value instead of being
                  // mapped. A non-null result is mapped to the contract list.
                  return advancePayments != null ? _mapper.Map<List<PaLinkMoveItemOrderItem>>(advancePayments) : null;
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = $"Move.{nameof(GetAdvancePaymentsForOrder)}",
                    Area = (int)LogAreaType.API,
                    Domain = User.Domain(),
                    LogLevel = (int)LogLevelType.Error,
                    Message = ex.Message,
                    Request = id,
                    Status = (int)LogStatusType.Failed,
                    UserName = User.Username()
                });

                return NotFound();
            }
        }

        [HttpPost]
        [Route("MoveAdvancePaymentLinks")]
        public ActionResult<List<AdvancePaymentLink>> MoveAdvancePaymentLinks(PaMoveAdvancePaymentLinksRequest data)
        {
            try
            {
                // The links the manager returns are mapped to the AdvancePaymentLink contract
                // before being sent back.
                var adpaymentLinks = _theMoveManager.MoveAdvancePaymentLinks(data);
                return _mapper.Map<List<AdvancePaymentLink>>(adpaymentLinks);
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = $"Move.{nameof(MoveAdvancePaymentLinks)}",
                    Area = (int)LogAreaType.API,
                    Domain = User.Domain(),
                    LogLevel = (int)LogLevelType.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = (int)LogStatusType.Failed,
                    UserName = User.Username()
                });

                return NotFound();
            }
        }

        [HttpPost]
        [Route("AdvancePaymentStornoPreparedData")]
        public ActionResult<List<PaMoveAdvancePaymentLinksResponse>> AdvancePaymentStornoPreparedData(PaMoveAdvancePaymentLinksRequest data)
        {
            try
            {
                // The manager already returns the response contract type, so the storno data goes
                // back as is, without AutoMapper.
                var adpaymentStornoLinks = _theMoveManager.AdvancePaymentStornoPreparedData(data);
                return adpaymentStornoLinks;
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = $"Move.{nameof(AdvancePaymentStornoPreparedData)}",
                    Area = (int)LogAreaType.API,
                    Domain = User.Domain(),
                    LogLevel = (int)LogLevelType.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = (int)LogStatusType.Failed,
                    UserName = User.Username()
                });

                return NotFound();
            }
        }

        [HttpGet]
        [Route("MovePrePayOpen/{acKey}")]
        public ActionResult<decimal> MovePrePayOpen(string acKey)
        {
            try
            {
                // The open prepayment amount is returned as a decimal. If it fails, the caller
                // gets 404 rather than a zero amount.
                return _theMoveManager.MovePrePayOpen(acKey);
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = $"Move.{nameof(MovePrePayOpen)}",
                    Area = (int)LogAreaType.API,
                    Domain = User.Domain(),
                    LogLevel = (int)LogLevelType.Error,
                    Message = ex.Message,
                    Request = acKey,
                    Status = (int)LogStatusType.Failed,
                    UserName = User.Username()
                });

                return NotFound();
            }
        }
        #endregion
    }
}
