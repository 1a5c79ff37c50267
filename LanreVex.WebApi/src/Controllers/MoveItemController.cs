/*
 * Serves authenticated HTTP endpoints for reading and editing the line items of movement
 * documents, addressed by a document key (acKey) and, for single items, a line number (anNo). Each
 * action hands the work to an injected manager; read actions then use AutoMapper to turn the
 * returned records into PaMoveItem contracts, and some of them pass the caller's localization from
 * the user claims into the mapping. Where the controller itself changes a head record (way of
 * sale, inventory value), it persists the change through the shared unit of work's Save. Lookups
 * that return null answer 404, and two actions log any exception and also answer 404.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApi.Controllers
{
    /// <summary>
    /// Authorize on the class covers every action, and the [controller] token gives all routes the
    /// prefix api/MoveItem.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class MoveItemController : ControllerBase
    {
        private readonly AppSettings _appSettings;

        private readonly ITheMoveItemManager _theMoveItemManager;
        private readonly ITheMoveManager _theMoveManager;
        private readonly ITHeSetDutyManager _tHeSetDutyManager;
        private readonly IVHeMoveItemMoveManager _vHeMoveItemMoveManager;
        private readonly ISetItemManager _setItemManager;
        private readonly IVHeMoveItemIsSerialNoManager _vHeMoveItemIsSerialNoManager;
        private readonly ITHeLinkMoveItemMoveItemManager _tHeLinkMoveItemMoveItemManager;
        private readonly ITheOrderManager _theOrderManager;

        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;

        /// <summary>
        /// Used only by the two catch blocks, which write structured LogModelOut entries.
        /// </summary>
        private readonly Microsoft.Extensions.Logging.ILogger<AuthenticationController> _logger;

        /// <summary>
        /// All collaborators come from dependency injection, and the options wrapper is unwrapped
        /// once, here.
        /// </summary>
        public MoveItemController(
            Microsoft.Extensions.Options.IOptions<AppSettings> appSettings,
            ITheMoveItemManager theMoveItemManager,
            ITheMoveManager theMoveManager,
            IMapper mapper,
            ITHeSetDutyManager tHeSetDutyManager,
            IVHeMoveItemMoveManager vHeMoveItemMoveManager,
            ISetItemManager setItemManager,
            ITheOrderManager theOrderManager,
            IVHeMoveItemIsSerialNoManager vHeMoveItemIsSerialNoManager,
            ITHeLinkMoveItemMoveItemManager tHeLinkMoveItemMoveItemManager,
            IUnitOfWork unitOfWork,
            Microsoft.Extensions.Logging.ILogger<AuthenticationController> logger
        )
        {
            _appSettings = appSettings.Value;

            _theMoveItemManager = theMoveItemManager;
            _theMoveManager = theMoveManager;
            _tHeSetDutyManager = tHeSetDutyManager;
            _vHeMoveItemMoveManager = vHeMoveItemMoveManager;
            _setItemManager = setItemManager;
            _vHeMoveItemIsSerialNoManager = vHeMoveItemIsSerialNoManager;
            _tHeLinkMoveItemMoveItemManager = tHeLinkMoveItemMoveItemManager;
            _theOrderManager = theOrderManager;
            _unitOfWork = unitOfWork;

            _mapper = mapper;
            _logger = logger;
        }

        /// <summary>
        /// POST rather than GET because the paging request travels in the body. TotalItems is
        /// copied unchanged from the manager's page so the client can page, and only Items go
        /// through localized mapping.
        /// </summary>
        [HttpPost]
        [Route("Get")]
        public PagedResult<PaMoveItem> Get([FromBody] PagedRequest data)
        {
            var move = this._theMoveItemManager.Get(data);

            return new PagedResult<PaMoveItem>
            {
                Items = this._mapper.Map<List<PaMoveItem>>(move.Items, opt =>
                {
                    opt.Items[AutomapperOptVariables.Localization] = WebApi.Helpers.UserClaimsHelper.Localization(this.User);
                }),
                TotalItems = move.TotalItems
            };
        }

        /// <summary>
        /// Returns 404 only when the manager returns null; an empty list gives 200 with an empty
        /// array. The items carry excise data and are optionally enriched with contract pricing for
        /// the requesting subject.
        /// </summary>
        [HttpPost]
        [Route("GetByAcKey")]
        public ActionResult<List<PaMoveItem>> GetByAcKey([FromBody] GetIdentItemsByAcKey model)
        {
            List<MoveItemWithExcise> mappedResults = _theMoveItemManager.GetByAcKeyWithExcise(model.AcKey);

            if (mappedResults != null)
            {
                var mapped = _mapper.Map<List<PaMoveItem>>(mappedResults, opt =>
                {
                    opt.Items[AutomapperOptVariables.Localization] = WebApi.Helpers.UserClaimsHelper.Localization(this.User);
                });

                mapped.ForEach(item =>
                {
                    // The condition depends only on the request, not on the item, so either every
                    // item gets a contract price lookup or none does. Each lookup is a separate
                    // call, so the cost grows with the number of items.
                    if (!String.IsNullOrEmpty(model.Subject))
                    {
                        // Prices are asked for the current server-local time, using the subject
                        // and sale type from the request and the ident and classification of each
                        // mapped item.
                        var contrItemPriceResult = this._setItemManager.GetItemContractPrice(new GetItemContractPriceRequest
                        {
                            Ident = item.Ident,
                            Classif = item.Classif,
                            Subject = model.Subject,
                            SubjectType = model.SubjectType,
                            Type = model.SaleType,
                            Warehouse = string.Empty,
                            Date = DateTime.Now
                        });

                        // When no contract price is found, the item keeps the values it got from
                        // mapping.
                        if (contrItemPriceResult != null)
                        {
                            item.SetItemContractPrice = contrItemPriceResult.Price;
                            // The three rebate components are added rather than compounded. For
                            // example, rebates of 10, 5 and 2 give 17.
                            item.SetItemContractPriceRabate = contrItemPriceResult.Rebat + contrItemPriceResult.Rebat2 + contrItemPriceResult.Rebat3;
                        }
                    }
                });

                return mapped;
            }

            return NotFound();

        }

        /// <summary>
        /// Unlike Get and GetByAcKey, this mapping passes no localization option.
        /// </summary>
        [HttpGet]
        [Route("GetPriceChangeItemsByAcKey/{acKey}")]
        public ActionResult<List<PaMoveItem>> GetPriceChangeItemsByAcKey(string acKey)
        {
            var priceChangeResults = _theMoveItemManager.GetPriceChangeDataByAcKey(acKey);

            if (priceChangeResults != null)
            {
                return _mapper.Map<List<PaMoveItem>>(priceChangeResults);
            }

            return NotFound();
        }

        /// <summary>
        /// Reads through the serial-number view manager rather than the move item manager.
        /// </summary>
        [HttpGet]
        [Route("GetInventoryItemsByAcKey/{acKey}")]
        public ActionResult<List<PaMoveItem>> GetInventoryItemsByAcKey(string acKey)
        {
            var resultMapped = _vHeMoveItemIsSerialNoManager.GetInventoryDataByAcKey(acKey);

            if (resultMapped != null)
            {
                return _mapper.Map<List<PaMoveItem>>(resultMapped);
            }

            return NotFound();
        }

        /// <summary>
        /// An item is identified by the pair of document key and line number.
        /// </summary>
        [HttpGet]
        [Route("GetById/{acKey}/{anNo}")]
        public ActionResult<PaMoveItem> GetById(string acKey, int anNo)
        {
            var result = _theMoveItemManager.GetById(acKey, anNo);

            if (result != null)
            {
                return _mapper.Map<PaMoveItem>(result, opt =>
                {
                    opt.Items[AutomapperOptVariables.Localization] = WebApi.Helpers.UserClaimsHelper.Localization(this.User);
                });
            }

            return NotFound();
        }

        [HttpGet]
        [Route("GetPriceChangeItemById/{acKey}/{anNo}")]
        public ActionResult<PaMoveItem> GetPriceChangeItemById(string acKey, int anNo)
        {
            var result = _theMoveItemManager.GetPriceChangeItemById(acKey, anNo);

            if (result != null)
            {
                return _mapper.Map<PaMoveItem>(result);
            }

            return NotFound();
        }

        [HttpGet]
        [Route("GetInventoryItemById/{acKey}/{anNo}")]
        public ActionResult<PaMoveItem> GetInventoryItemById(string acKey, int anNo)
        {
            var result = _theMoveItemManager.GetInventoryItemById(acKey, anNo);

            if (result != null)
            {
                return _mapper.Map<PaMoveItem>(result);
            }

            return NotFound();
        }

        /// <summary>
        /// The route segment is optional. When it is omitted, search defaults to an empty string
        /// and is passed to the manager as is.
        /// </summary>
        [HttpGet]
        [Route("GetFiltered/{search?}")]
        public ActionResult<IEnumerable<PaMoveItem>> GetFiltered(string search = "")
        {
            var resultFiltered = _theMoveItemManager.GetFiltered(search);

            if (resultFiltered != null)
            {
                return _mapper.Map<List<PaMoveItem>>(resultFiltered, opt =>
                {
                    opt.Items[AutomapperOptVariables.Localization] = WebApi.Helpers.UserClaimsHelper.Localization(this.User);
                });
            }

            return NotFound();
        }

        #region INVOICEITEMS
        /// <summary>
        /// After the manager adds the item, the response is filled with document totals recomputed
        /// over every item of the document.
        /// </summary>
        [HttpPost]
        [Route("AddInvoiceItem")]
        public ActionResult<InvoiceItemCreateDataResponse> AddInvoiceItem([FromBody] InvoiceItemCreateData data)
        {
            var statusNewMoveItem = this._theMoveItemManager.AddInvoiceItem(data);

            // Reloading has to come after the add so that the new item is included in the totals.
            var moveItems = this._theMoveItemManager.GetByAcKey(data.AcKey).ToList();
            // Sum is duty times stock price, summed over the items. For example, items with duty 2
            // at price 10 and duty 1 at price 5 give 25. SumWithVat uses the in-sale price,
            // SumValue the rt price, and SumStock multiplies quantity, not duty, by the stock
            // price.
            statusNewMoveItem.Sum = (decimal)moveItems.Sum(x => x.AnDuty * (decimal)x.AnStockPrice);
            statusNewMoveItem.SumWithVat = (decimal)moveItems.Sum(x => x.AnDuty * x.AnInSalePrice);
            statusNewMoveItem.SumValue = (decimal)moveItems.Sum(x => x.AnDuty * (decimal)x.AnRtprice);
            statusNewMoveItem.SumStock = moveItems.Sum(x => x.AnQty * (decimal)x.AnStockPrice);

            return statusNewMoveItem;
        }

        [HttpPost]
        [Route("RemoveInvoiceItem")]
        public ActionResult<InvoiceItemRemoveDataResponse> RemoveInvoiceItem([FromBody] InvoiceItemRemoveData data)
        {
            // Pure pass-through: the manager's response is returned as is.
            return _theMoveItemManager.RemoveInvoiceItem(data);
        }
        [HttpPost]
        [Route("UpdateInvoiceItem")]
        public ActionResult<InvoiceItemUpdateDataResponse> UpdateIdent([FromBody] InvoiceItemUpdateData data)
        {
            // The document head is loaded first because the manager's update takes it as an
            // argument together with the current user id.
            var theMove =  this._theMoveManager.GetById(data.AcKey);
            return _theMoveItemManager.UpdateInvoiceItem(data, theMove, WebApi.Helpers.UserClaimsHelper.Id(this.User), false);
        }

        //UpdateInventoryIdent
        [HttpPut]
        [Route("InventoryItem")]
        public ActionResult<InvoiceItemUpdateDataResponse> UpdateInventoryIdent([FromBody] InvoiceItemUpdateData data)
        {
            // VAT rate, VAT codes and rebate are overwritten with the stored item values, so
            // whatever the client sent for these fields has no effect on an inventory update.
            var item = _theMoveItemManager.GetInventoryItemById(data.AcKey, data.AnNo);
            data.VAT = (decimal)item.AnVat;
            data.VATCode = item.AcVatcode;
            data.VATCodeTR = item.AcVatcodeTr;
            data.Rabate = (decimal)item.AnRebate;

            var theMove = this._theMoveManager.GetById(data.AcKey);

            var result = _theMoveItemManager.UpdateInvoiceItem(data, theMove, WebApi.Helpers.UserClaimsHelper.Id(this.User), false);
            // The document head value is rewritten only when the item update reports status "T".
            // It is set to the sum of duty times stock price over all items of the document.
            if (result.Status == "T")
            {
                // The items are read with AsNoTracking so that summing them does not attach them
                // to change tracking. The total is assigned to the head that was loaded before the
                // update, and Save is then called to write it.
                theMove.AnValue = (decimal)_theMoveItemManager.GetByAcKey(data.AcKey).AsNoTracking().ToList().Sum(x => x.AnDuty * (decimal)x.AnStockPrice);
                _unitOfWork.Save();
            }

            return result;
        }

        /// <summary>
        /// Returns the same request type, in the form the manager hands back.
        /// </summary>
        [HttpPost]
        [Route("GetAllowedInventoryShortageValues")]
        public ActionResult<InventoryGetAllowedShortageRequest> GetAllowedInventoryShortageValues([FromBody] InventoryGetAllowedShortageRequest data)
        {
            return _theMoveItemManager.GetAllowedInventoryShortageValues(data);
        }
        #endregion

        #region TRANSFERITEMS
        [HttpGet]
        [Route("GetTransferItemsByAcKey/{acKey}")]
        public ActionResult<List<PaMoveItem>> GetTransferItemsByAcKey(string acKey)
        {
            // Transfer items come from the movement view manager and are mapped without
            // localization.
            var resultTransfer = _vHeMoveItemMoveManager.Get(acKey);

            if (resultTransfer != null)
            {
                return _mapper.Map<List<PaMoveItem>>(resultTransfer);
            }

            return NotFound();
        }

        //GetCancelInvoiceIdents
        [HttpGet]
        [Route("GetCancelInvoiceIdents/{acKey}")]
        public ActionResult<List<PaMoveItem>> GetCancelInvoiceIdents(string acKey)
        {
            // Any exception from the manager is logged and turned into a 404, so callers cannot
            // tell a failure apart from a missing document.
            try
            {
                return this._theMoveItemManager.GetCancelInvoiceIdents(acKey);
            }
            catch (Exception e)
            {
                // Request holds the key serialized as a JSON string. Domain and user name come
                // from the caller's claims.
                _logger.LogError(new LogModelOut()
                {
                    Action = "MoveItem.GetCancelInvoiceIdents",
                    Area = (int)LogAreaType.API,
                    Domain = WebApi.Helpers.UserClaimsHelper.Domain(this.User),
                    LogLevel = NLog.LogLevel.Error.Ordinal,
                    Message = e.Message,
                    Request = Newtonsoft.Json.JsonConvert.SerializeObject(acKey),
                    Status = (int)LogStatusType.Failed,
                    UserName = WebApi.Helpers.UserClaimsHelper.Username(this.User)
                });

                return NotFound();
            }
        }

        /// <summary>
        /// First changes the way of sale on the items, then brings the head in line. The Author
        /// value decides whether the head is an order or a movement document.
        /// </summary>
        [HttpPost]
        [Route("MoveItemChgWayOfSale")]
        public ActionResult MoveItemChgWayOfSale([FromBody] MoveItemChgWayOfSaleRequest data)
        {
            try
            {
                this._theMoveItemManager.MoveItemChgWayOfSale(data.AcKey, data.Type, data.WayOfSale, WebApi.Helpers.UserClaimsHelper.Id(this.User));

                if (data.Author == "OrdersBuyer" || data.Author == "OrdersSupplier")
                {
                    // The order head gets the new way of sale only when it exists, but
                    // RecalculateHead is called for the key either way.
                    VHeOrder order = _theOrderManager.GetByAcKey(data.AcKey);
                    if (order != null)
                    {
                        order.AcWayOfSale = data.WayOfSale;
                        _unitOfWork.Save();
                    }
                    this._theOrderManager.RecalculateHead(data.AcKey);
                }
                else
                {
                    // The movement head is handled like the order head: the field is updated and
                    // saved only when the record is found.
                    THeMove move = _theMoveManager.GetById(data.AcKey);
                    if (move != null)
                    {
                        move.AcWayOfSale = data.WayOfSale;
                        _unitOfWork.Save();
                    }

                    // Only these two Author values skip the sum update. Every other author,
                    // including an empty or null one, triggers MoveUpdateSum.
                    if (data.Author != "PrometPre" && data.Author != "PrometIzdaniAvansi") 
                    {
                        this._theMoveManager.MoveUpdateSum(data.AcKey, WebApi.Helpers.UserClaimsHelper.Id(this.User));
                    }
                }

                return Ok();
            }
            catch (Exception e)
            {
                // Unlike the other catch block, the whole request body is serialized into the log.
                _logger.LogError(new LogModelOut()
                {
                    Action = "MoveItem.MoveItemChgWayOfSale",
                    Area = (int)LogAreaType.API,
                    Domain = WebApi.Helpers.UserClaimsHelper.Domain(this.User),
                    LogLevel = NLog.LogLevel.Error.Ordinal,
                    Message = e.Message,
                    Request = Newtonsoft.Json.JsonConvert.SerializeObject(data),
                    Status = (int)LogStatusType.Failed,
                    UserName = WebApi.Helpers.UserClaimsHelper.Username(this.User)
                });

                return NotFound();
            }
        }

        #endregion

        //GetLinkedMoveItems
        [HttpGet]
        [Route("GetLinkedMoveItems")]
        public ActionResult<List<PaMoveItem>> GetLinkedMoveItems(string acKey, int anNo, string type)
        {
            // The link manager returns link records pointing at the linked item's key and line
            // number.
            var linkedMoveItems = _tHeLinkMoveItemMoveItemManager.GetByAcLnkKeyAndAnLnkNo(acKey, anNo, type).ToList();

            if (linkedMoveItems != null)
            {
                List<PaMoveItem> result = new List<PaMoveItem>();

                // Each link causes its own fetch of the item with excise data, and results keep
                // the order of the links. A missing item is still mapped and added.
                foreach (var moveLink in linkedMoveItems)
                {
                    result.Add(_mapper.Map<PaMoveItem>(_theMoveItemManager.GetMoveItemWithExcise(moveLink.Ackey, moveLink.Anno)));
                }

                return result;
            }

            return null;
        }
    }
}
