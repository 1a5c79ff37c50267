/*
 * An ASP.NET Core controller under api/v2/MoveItem that reads and changes the line items of a move
 * document identified by AcKey. Reads return the document's items with excise data, optionally
 * priced against a subject's contract. Every write follows one order: change the item through the
 * item manager, recompute the document sums with MoveUpdateSum, then read the document again so
 * the returned InvoiceSum shows the new totals. The bulk discount endpoint reuses Update for each
 * item rather than writing items itself.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Contracts.v2.Move;
using LanreVex.WebApi.Contracts.v2.MoveItem;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Controllers.v2
{
    [SeltatixAuthorize]
    [ApiController]
    [Route("api/v2/MoveItem")]
    public class MoveItemV2Controller : ControllerBase
    {
        private readonly AppSettings _appSettings;
        private readonly ITheMoveItemManager _theMoveItemManager;
        private readonly ISetItemManager _setItemManager;
        private readonly ITHeMoveV2Manager _moveManagerV2;
        private readonly ITheMoveManager _theMoveManager;
        private readonly ITHeRefundManager _tHeRefundManager;
        private readonly ITPaSysParamSysManager _tPaSysParamSysManager;
        private readonly ITPaSetDocTypeHeManager _tPaSetDocTypeHeManager;
        private readonly IvhrPrsnManager _vhrPrsnManager;
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        private readonly ILogger<MoveItemV2Controller> _logger;

        /// <summary>
        /// Dependencies come from DI; the settings object is read once from IOptions.Value and kept
        /// for the controller's lifetime.
        /// </summary>
        public MoveItemV2Controller(
            IOptions<AppSettings> appSettings,
            ITheMoveItemManager theMoveItemManager,
            ISetItemManager setItemManager,
            ITheMoveManager theMoveManager,
            ITHeMoveV2Manager moveManagerV2,
            ITHeRefundManager tHeRefundManager,
            ITPaSysParamSysManager tPaSysParamSysManager,
            ITPaSetDocTypeHeManager tPaSetDocTypeHeManager,
            IvhrPrsnManager vhrPrsnManager,
            IMapper mapper,
            IUnitOfWork unitOfWork,
            ILogger<MoveItemV2Controller> logger)
        {
            _appSettings = appSettings.Value;
            _theMoveItemManager = theMoveItemManager;
            _setItemManager = setItemManager;
            _theMoveManager = theMoveManager;
            _moveManagerV2 = moveManagerV2;
            _tHeRefundManager = tHeRefundManager;
            _tPaSysParamSysManager = tPaSysParamSysManager;
            _tPaSetDocTypeHeManager = tPaSetDocTypeHeManager;
            _vhrPrsnManager = vhrPrsnManager;
            _mapper = mapper;
            _unitOfWork = unitOfWork;
            _logger = logger;
        }


        [HttpGet]
        [Route("GetByAcKey")]
        public ActionResult<List<InvoiceItemDto>> GetByAcKey([FromQuery] GetInvoiceItemsByAcKeyRequestDto model)
        {
            // A null model or an empty AcKey gives 404 rather than 400.
            if (model == null || string.IsNullOrEmpty(model.AcKey))
            {
                return NotFound();
            }

            var invoiceItems = _theMoveItemManager.GetByAcKeyWithExcise(model.AcKey);

            // Only a null result from the manager gives 404; an empty list passes through and is
            // returned as an empty 200 response.
            if (invoiceItems != null)
            {
                var invoiceItemsDto = _mapper.Map<List<InvoiceItemDto>>(invoiceItems, opt =>
                    opt.Items[AutomapperOptVariables.Localization] = UserClaimsHelper.Localization(User));

                invoiceItemsDto.ForEach(item =>
                {
                    // Contract prices are looked up only when Subject is given, with one lookup
                    // per item, an empty warehouse and the current local time.
                    if (!string.IsNullOrEmpty(model.Subject))
                    {
                        var itemPRice = _setItemManager.GetItemContractPrice(new GetItemContractPriceRequest
                        {
                            Ident = item.Ident,
                            Classif = item.Classif,
                            Subject = model.Subject,
                            SubjectType = model.SubjectType,
                            Type = model.SaleType,
                            Warehouse = string.Empty,
                            Date = DateTime.Now
                        });

                        if (itemPRice != null)
                        {
                            item.SetItemContractPrice = itemPRice.Price;
                            // The three rebates are added, not compounded: Rebat 5, Rebat2 2 and
                            // Rebat3 0 give 7.
                            item.SetItemContractPriceRabate = itemPRice.Rebat + itemPRice.Rebat2 + itemPRice.Rebat3;
                        }
                    }
                });


                return invoiceItemsDto;
            }
            else
            {
                return NotFound();
            }
        }

        [HttpPost]
        public ActionResult<SeltatixResponse<InvoiceItemUpdateResponseDto>> Update(InvoiceItemUpdateRequestDto invoiceItemRequest)
        {
            // Invalid input and a missing document produce an unsuccessful SeltatixResponse, not
            // an HTTP error status.
            if(invoiceItemRequest.InvoiceItem == null || string.IsNullOrEmpty(invoiceItemRequest.InvoiceItem.AcKey))
            {
                return new SeltatixResponse<InvoiceItemUpdateResponseDto>(false);
            }

            // The loaded move is passed to UpdateInvoiceItem and reloaded later for the returned
            // sums.
            var move = _theMoveManager.GetById(invoiceItemRequest.InvoiceItem.AcKey);

            if(move == null)
            {
                return new SeltatixResponse<InvoiceItemUpdateResponseDto>(false);
            }

            var invoiceItemData = _mapper.Map<InvoiceItemUpdateData>(invoiceItemRequest.InvoiceItem);
            invoiceItemData.Author = invoiceItemRequest.Author;
            // The total rebate is recomputed from the three parts and replaces any mapped value:
            // 10, 5 and 0 give 15.
            invoiceItemData.Rabate = invoiceItemData.Rabate1 + invoiceItemData.Rabate2 + invoiceItemData.Rabate3;
            var updateResult = _theMoveItemManager.UpdateInvoiceItem(invoiceItemData, move, UserClaimsHelper.Id(User), invoiceItemRequest.IsCreate);

            // Any status other than "T" counts as failure; the manager's error is returned and
            // sums are not recomputed.
            if (updateResult.Status != "T")
            {
                return new SeltatixResponse<InvoiceItemUpdateResponseDto>(updateResult.Error);
            }

            // Component rows are updated only for an existing item (not IsCreate) with SetItemType
            // "G" and a positive AnNo, each with the flag "F".
            if (invoiceItemRequest.InvoiceItem.SetItemType == "G" && !invoiceItemRequest.IsCreate && invoiceItemRequest.InvoiceItem.AnNo > 0)
            {
                var compGds = _theMoveItemManager.GetItemCompGds(invoiceItemRequest.InvoiceItem.AcKey, invoiceItemRequest.InvoiceItem.AnNo);

                foreach (var gds in compGds)
                {
                    _theMoveItemManager.UpdateItemCompGdsQty(gds, UserClaimsHelper.Id(User), "F");
                }
            }

            // Sums are recomputed after the item and its components are written, so the totals
            // include both.
            _theMoveManager.MoveUpdateSum(invoiceItemRequest.InvoiceItem.AcKey, UserClaimsHelper.Id(User));

            // The move in memory was read before MoveUpdateSum, so without Reload InvoiceSum would
            // carry the old totals.
            move = _theMoveManager.Reload(move);
            // Keys come from updateResult, not the request, so a newly created item is read under
            // the AnNo the manager assigned.
            var invoiceItem = _theMoveItemManager.GetMoveItemWithExcise(updateResult.AcKey, updateResult.AnNo);
            return new SeltatixResponse<InvoiceItemUpdateResponseDto>(new InvoiceItemUpdateResponseDto
            {
                InvoiceItem = _mapper.Map<InvoiceItemDto>(invoiceItem),
                InvoiceSum = _mapper.Map<InvoiceSumDto>(move)
            }, true);
        }

        [HttpDelete]
        public ActionResult<SeltatixResponse<InvoiceItemDeleteResponseDto>> RemoveIdent(string acKey, int anNo)
        {
            // No input check here; failure is detected only through the returned status.
            var ressult = _theMoveItemManager.RemoveInvoiceItem(new InvoiceItemRemoveData
            {
                AcKey = acKey,
                AnNo = anNo
            });

            // As in Update, any status other than "T" returns the manager's error and skips the
            // sum recomputation.
            if (ressult.Status != "T")
            {
                return new SeltatixResponse<InvoiceItemDeleteResponseDto>(ressult.Error);
            }

            _theMoveManager.MoveUpdateSum(acKey, UserClaimsHelper.Id(User));

            // The document is read after MoveUpdateSum so the returned sums exclude the removed
            // item.
            var invoiceSum = _theMoveManager.GetById(acKey);

            return new SeltatixResponse<InvoiceItemDeleteResponseDto>(new InvoiceItemDeleteResponseDto
            {
                InvoiceSum = _mapper.Map<InvoiceSumDto>(invoiceSum)
            }, true);
        }

        [HttpPost]
        [Route("UpdateIdentsDiscount")]
        public ActionResult<SeltatixResponse<InvoiceItemsUpdateDiscountResponse>> UpdateIdentsDiscount(UpdateItemDiscount model)
        {
            // Existing items are mapped to the same DTO type that Update accepts, so each can be
            // sent back unchanged apart from the fields set below.
            var items = _mapper.Map<List<InvoiceItemDto>>(_theMoveItemManager.GetByAcKeyWithExcise(model.AcKey));

            foreach (var item in items)
            {
                // Only Rabate1 is replaced; Rabate2 and Rabate3 stay, so Update's total becomes
                // Discount plus those two.
                item.Rabate1 = model.Discount;

                // For Author "PrometPOS" the item price is also reset to its RetailPrice.
                if(model.Author == "PrometPOS")
                {
                    item.Price = item.RetailPrice;
                }
                
                // Each call runs the full Update path, including MoveUpdateSum and a reload, once
                // per item in list order.
                var updateResult = Update(new InvoiceItemUpdateRequestDto
                {
                    InvoiceItem = item,
                    Author = model.Author,
                    IsCreate = false
                });

                // Update returns its response through implicit conversion, so Value is set. On the
                // first failure the loop stops; items already updated are not reverted here.
                if (!updateResult.Value.Success)
                {
                    return new SeltatixResponse<InvoiceItemsUpdateDiscountResponse>(updateResult.Value.Error);
                }
            }

            // The document is read once after all items so the response carries the final sums.
            var move = _theMoveManager.GetById(model.AcKey);

            return new SeltatixResponse<InvoiceItemsUpdateDiscountResponse>(new InvoiceItemsUpdateDiscountResponse
            {
                InvoiceSum = _mapper.Map<InvoiceSumDto>(move),
            }, true);
        }
    }
}
