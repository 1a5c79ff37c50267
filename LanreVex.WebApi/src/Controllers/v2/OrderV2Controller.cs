/*
 * Serves the authorized order endpoints under api/v2/order: it lists, reads, creates, updates and
 * deletes orders and their items, and reports what stands in the way of a deletion. Each action
 * maps between the Pa* contract models and the VHe* domain entities with AutoMapper, passes the
 * work to the injected managers, and commits through the shared unit of work's Save. Update can
 * hand the first item of a new order to UpdateItem and return that result, and GetNeighbour reuses
 * GetById to build its response. Requests made from the calendar also check whether a fixed asset
 * is already booked before anything is stored. RemoveItem and Remove call OrderBeforeDelete first
 * and only change data when it returns true.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Extensions;
using subjectManager = LanreVex.WebApiDomain.Managers.Interfaces;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace LanreVex.WebApi.Controllers.v2
{
    /// <summary>
    /// Every action needs an authenticated user, because the actions read the user id, username,
    /// localization and domain from the User claims through UserClaimsHelper.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/v2/order")]
    public class OrderV2Controller : ControllerBase
    {
        /// <summary>
        /// The constructor sets these fields once. Several actions call the managers to stage
        /// changes and then commit them with a single _unitOfWork.Save call.
        /// </summary>
        private readonly ITheOrderManager _theOrderManager;
        private readonly ITheOrderItemManager _theOrderItemManager;
        private readonly IvhrPrsnManager _vhrPrsnManager;
        private readonly ITHeFaManager _tHeFaManager;
        private readonly IDocTextManager _docTextManager;
        private readonly ISysUserManager _sysUserManager;
        private readonly IDocumentTypeManager _documentTypeManager;
        private readonly ITHeRefundManager _tHeRefundManager;
        private readonly ITHeMoveItemSerialNoManager _tHeMoveItemSerialNoManager;
        private readonly ISetItemManager _setItemManager;
        private readonly ITHeLinkMoveItemOrderItemManager _tHeLinkMoveItemOrderItemManager;
        private readonly ITHeLinkOrderItemOrderItemManager _tHeLinkOrderItemOrderItemManager;
        private readonly ITheMoveManager _theMoveManager;
        private readonly ICashRegManager _cashRegManager;
        private readonly ITHeLinkPayFgnTransMoveManager _tHeLinkPayFgnTransMoveManager;
        private readonly ITHePayOrderManager _tHePayOrderManager;
        private readonly ISetItemCategoryManager _setItemCategoryManager;
        private readonly IVMnLinkMnemoOrderManager _vMnLinkMnemoOrderManager;
        private readonly ITHfLinkWoexOrderItemManager _tHfLinkWoexOrderItemManager;
        private readonly IVHfPlanItemSiManager _vHfPlanItemSiManager;
        private readonly ITHeOrderDispListManager _tHeOrderDispListManager;
        private readonly ICashRegisterManager _cashRegisterManager;
        private readonly ITPaSysParamManager _tPaSysParamManager;
        /// <summary>
        /// A concrete controller taken as a dependency. GetById uses it only to find the workflow
        /// and the active task of linked documents.
        /// </summary>
        private readonly TaskController _taskController;
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        private readonly ILogger<OrderV2Controller> _logger;
        /// <summary>
        /// Declared through the subjectManager alias for the Managers.Interfaces namespace. It is
        /// used only when the B2B granule fills in a default order.
        /// </summary>
        private readonly subjectManager.ISubjectManager _subjectManager;
        private readonly IUserAuthV2Service _userAuthService;

        /// <summary>
        /// ASP.NET Core resolves controllers through dependency injection, so every parameter comes
        /// from the container. The constructor only stores them.
        /// </summary>
        public OrderV2Controller(ITheOrderManager theOrderManager,
                                 ITheOrderItemManager theOrderItemManager,
                                 IvhrPrsnManager vhrPrsnManager,
                                 ITHeFaManager tHeFaManager,
                                 IDocTextManager docTextManager,
                                 ISysUserManager sysUserManager,
                                 IDocumentTypeManager documentTypeManager,
                                 ITHeRefundManager tHeRefundManager,
                                 ITHeMoveItemSerialNoManager tHeMoveItemSerialNoManager,
                                 ISetItemManager setItemManager,
                                 ITHeLinkMoveItemOrderItemManager tHeLinkMoveItemOrderItemManager,
                                 ITHeLinkOrderItemOrderItemManager tHeLinkOrderItemOrderItemManager,
                                 ITheMoveManager theMoveManager,
                                 ICashRegManager cashRegManager,
                                 ITHePayOrderManager tHePayOrderManager,
                                 ITHeLinkPayFgnTransMoveManager tHeLinkPayFgnTransMoveManager,
                                 ISetItemCategoryManager setItemCategoryManager,
                                 IVMnLinkMnemoOrderManager vMnLinkMnemoOrderManager,
                                 ITHfLinkWoexOrderItemManager tHfLinkWoexOrderItemManager,
                                 IVHfPlanItemSiManager vHfPlanItemSiManager,
                                 ITHeOrderDispListManager tHeOrderDispListManager,
                                 ICashRegisterManager cashRegisterManager,
                                 ITPaSysParamManager tPaSysParamManager,
                                 TaskController taskController,
                                 IMapper mapper,
                                 IUnitOfWork unitOfWork,
                                 ILogger<OrderV2Controller> logger,
                                 subjectManager.ISubjectManager subjectManager,
                                 IUserAuthV2Service userAuthService)
        {
            _theOrderManager = theOrderManager;
            _theOrderItemManager = theOrderItemManager;
            _vhrPrsnManager = vhrPrsnManager;
            _tHeFaManager = tHeFaManager;
            _docTextManager = docTextManager;
            _sysUserManager = sysUserManager;
            _documentTypeManager = documentTypeManager;
            _tHeRefundManager = tHeRefundManager;
            _tHeMoveItemSerialNoManager = tHeMoveItemSerialNoManager;
            _setItemManager = setItemManager;
            _tHeLinkMoveItemOrderItemManager = tHeLinkMoveItemOrderItemManager;
            _tHeLinkOrderItemOrderItemManager = tHeLinkOrderItemOrderItemManager;
            _theMoveManager = theMoveManager;
            _cashRegManager = cashRegManager;
            _tHePayOrderManager = tHePayOrderManager;
            _tHeLinkPayFgnTransMoveManager = tHeLinkPayFgnTransMoveManager;
            _setItemCategoryManager = setItemCategoryManager;
            _vMnLinkMnemoOrderManager = vMnLinkMnemoOrderManager;
            _tHfLinkWoexOrderItemManager = tHfLinkWoexOrderItemManager;
            _vHfPlanItemSiManager = vHfPlanItemSiManager;
            _tHeOrderDispListManager = tHeOrderDispListManager;
            _cashRegisterManager = cashRegisterManager;
            _tPaSysParamManager = tPaSysParamManager;
            _taskController = taskController;
            _mapper = mapper;
            _unitOfWork = unitOfWork;
            _logger = logger;
            _subjectManager = subjectManager;
            _userAuthService = userAuthService;
        }

        /// <summary>
        /// Returns one page of orders. TotalItems and SumCurrencyValue are computed over the whole
        /// filtered set, so they cover every page, while Items holds only the current page. For
        /// example, three matching orders with currency values 10, null and 5 give a sum of 15 and
        /// a total of 3, even when the page size is 2.
        /// </summary>
        [HttpPost]
        [Route("get-orders")]
        public PagedResult<PaOrder> Get(PaOrderListRequest data)
        {
            // Hands AdTimeIns to PrepareSort as the fallback sort field before the same request
            // object drives Sort and Paginate.
            data.PrepareSort(nameof(VHeOrder.AdTimeIns));
            // The result is read three times: once by Count, once for the sorted page and once by
            // Sum.
            var orders = _theOrderManager.GetOrders(data);

            var result = new PagedResult<PaOrder>
            {
                TotalItems = orders.Count(),
                Items = _mapper.Map<List<PaOrder>>(orders.Sort(data).Paginate(data)),
                SumCurrencyValue = orders.Sum(s => s.AnCurrValue ?? 0),
            };

            return result;
        }

        /// <summary>
        /// The id segment is optional. With no id the action returns a new-order template instead
        /// of looking anything up.
        /// </summary>
        [HttpGet]
        [Route("{id?}")]
        public async Task<PaOrder> GetById(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return await CreateDefaultOrderModel();
            }

            // AutoMapper maps a null source to null by default, so an unknown key ends here with a
            // null response.
            var order = _mapper.Map<PaOrder>(_theOrderManager.GetByAcKey(id));
            if (order == null)
                return null;

            // Every detail response carries the full worker list and fixed-asset list, so the
            // client can choose from them.
            var employees = _mapper.Map<IEnumerable<PaEmployee>>(_vhrPrsnManager.GetWorkersForEvaluation().ToList());
            var fixedAssets = _mapper.Map<IEnumerable<FixedAsset>>(_tHeFaManager.GetFixedAssets().ToList());
            order.Workers = employees;
            order.FixedAssets = fixedAssets;

            if (order.LinkedDocuments != null)
            {
                // For each linked document whose status is not "F", this looks up the document's
                // workflow and, when one exists, loads its task. ActiveTask is overwritten on
                // every match, so the last matching document in list order wins. For example, with
                // open documents A (task 1) and C (task 3) and a finished B, ActiveTask ends as
                // task 3.
                for (int i = 0; i < order.LinkedDocuments.Count; i++)
                {
                    if (order.LinkedDocuments[i].Status != "F")
                    {
                        var workflowKey = _taskController.GetDocumentWorkflow(order.LinkedDocuments[i].AcKey)?.Value;
                        if (workflowKey != null)
                        {
                            var task = await _taskController.GetTask(workflowKey.Value, User);
                            order.ActiveTask = task;
                        }
                    }
                }
            }

            // Statement holds keys separated by commas. Each key is resolved to its doc-text name,
            // and the names keep the key order, so "K1,K2" yields the names of K1 and then K2.
            if (!string.IsNullOrEmpty(order.Statement))
            {
                var acKeys = order.Statement.Split(',').ToList();

                order.Statements = new List<string>();

                acKeys.ForEach(statement =>
                {
                    var theSetDocText = _docTextManager.GetById(statement);
                    order.Statements.Add(theSetDocText.Acname);
                });
            }
          
            return order;
        }

        /// <summary>
        /// With a key, the loaded order is overlaid with the model's values. Without a key, a new
        /// entity is mapped. A calendar request may instead pick up an existing order with the same
        /// doc type, date and consignee, so repeated bookings collect under one order.
        /// </summary>
        [HttpPut]
        public OrderChangeResponse Update(PaOrder model)
        {
            VHeOrder order = null;

            if (!string.IsNullOrEmpty(model.AcKey))
            {
                var currentOrder = _theOrderManager.GetByAcKey(model.AcKey);
                // This mapping writes the model's values onto the order already loaded, rather
                // than building a separate object.
                order = _mapper.Map(model, currentOrder);
            }
            else
            {
                order = _mapper.Map<VHeOrder>(model);
                if (model.IsMadeByCalendar)
                {
                    var customHelpTableItem = _theOrderManager.CheckIfOrderExists(model.DocType, model.Date, model.ConsigneeId);

                    if (customHelpTableItem != null)
                        order = customHelpTableItem;
                }
            }

            // The calendar path looks only at the first item.
            var item = model.Items?.FirstOrDefault();
            var fixedAssetInUse = false;

            if (item != null && model.IsMadeByCalendar)
            {
                // Takes the day from the order header and the time of day from the item. An item
                // starting at 09:30 becomes 09:30 on the order's AdDate, and its end time is
                // placed on AdDateValid. Both header dates and both item times must be present
                // here.
                item.StartTime = order.AdDate.Value.Date + item.StartTime.Value.TimeOfDay;
                item.EndTime = order.AdDateValid.Value.Date + item.EndTime.Value.TimeOfDay;
                // The overlap check counts only bookings on buyer-order document types.
                var buyerOrdersDocTypes = _documentTypeManager.GetBuyerOrdersDocTypes("");
                fixedAssetInUse = _theOrderItemManager.CheckIfFixedAssetInUse(item.FixedAsset, item.StartTime, item.EndTime, buyerOrdersDocTypes);
            }

            // Returns before anything is updated or saved. The client receives the error key
            // FixedAssetAlreadyInUse.
            if (fixedAssetInUse && model.IsMadeByCalendar)
                return new OrderChangeResponse { Error = "FixedAssetAlreadyInUse" };

            // The manager receives the user id, the username and the localization as a string, and
            // returns the key and error that later steps use.
            var result = _theOrderManager.Update(order, UserClaimsHelper.Id(User), UserClaimsHelper.Username(User), UserClaimsHelper.Localization(User).ToString());

            // Only for BG localization, the refund-document check runs between DetachAllEntities
            // and Save. It gets the related document, the order key just returned and the related
            // date.
            if (UserClaimsHelper.Localization(User) == SELTATIX.Contracts.Enums.Localization.Code.BG)
            {
                _unitOfWork.DetachAllEntities();
                var customHelpTableItem = _tHeRefundManager.CheckRefundDoc(model.RefundRelatedDoc, result.AcKey, model.RefundRelatedDocDate, UserClaimsHelper.Id(User));
                _unitOfWork.Save();
            }

            // Applies only to a new order (no key in the request) that saved without error. The
            // first item is given the new order key and goes through UpdateItem, and that response
            // replaces the order mapping. Other entries in Items are not processed by this action.
            if (model.Items != null && model.Items.Any() && string.IsNullOrEmpty(model.AcKey) && string.IsNullOrEmpty(result.Error))
            {
                model.Items.First().AcKey = result.AcKey;
                return UpdateItem(model.Items.First());
            }

            return _mapper.Map<OrderChangeResponse>(result);
        }

        /// <summary>
        /// A positive AnNo identifies an existing line (order key plus line number) to overlay.
        /// Zero or a negative value creates a new line.
        /// </summary>
        [HttpPost]
        [Route("save-item")]
        public OrderChangeResponse UpdateItem(PaOrderItem model)
        {
            VHeOrderItem item = null;
            // Clears any error the client sent back, so the response reflects only this run.
            model.Error = string.Empty;
            if (model.AnNo > 0)
            {
                var currentItem = _theOrderItemManager.GetByAcKey(model.AcKey, model.AnNo);
                item = _mapper.Map(model, currentItem);
            }
            else
            {
                item = _mapper.Map<VHeOrderItem>(model);
            }

            item.AnColorCode = model.ColorCode.ToPaColor();

            // When Date is set, DateValid, StartTime and EndTime must also be set. The start is
            // built from Date's day plus StartTime's time, and the end from DateValid's day plus
            // EndTime's time.
            if (model.Date.HasValue)
            {
                item.AdStartTime = model.Date.Value.Date + model.StartTime.Value.TimeOfDay;
                item.AdEndTime = model.DateValid.Value.Date + model.EndTime.Value.TimeOfDay;
            }
            var documentTypes = _documentTypeManager.GetBuyerOrdersDocTypes("");
            // The overlap check runs on every save, but it only blocks requests made from the
            // calendar.
            var fixedAssetInUse = _theOrderItemManager.CheckIfFixedAssetInUse(item.AcFixedAsset, item.AdStartTime, item.AdEndTime, documentTypes);

            if (fixedAssetInUse && model.IsMadeByCalendar)
                return new OrderChangeResponse { Error = "FixedAssetAlreadyInUse" };

            // The parent order must exist, because its AcWayOfSale is read further down even when
            // the request is not from the calendar.
            var vheOrder = _theOrderManager.GetByAcKey(model.AcKey);

            if (model.IsMadeByCalendar)
            {
                vheOrder.AcConsignee = model.Customer;
                vheOrder.AcDocType = model.DocType;
                vheOrder.AdDate = model.Date;
                vheOrder.AdDateValid = model.DateValid;
                // TimeSpan.Days truncates. A Date at 08:00 and a DateValid three days later at
                // 07:00 give 2, not 3.
                vheOrder.AnDaysForValid = (model.DateValid - model.Date).Value.Days;

                _theOrderManager.Update(vheOrder, UserClaimsHelper.Id(User), UserClaimsHelper.Username(User), UserClaimsHelper.Localization(User).ToString());
            }
            // The pack quantity is derived from the item's ident and quantity before the item is
            // saved.
            item.AnPackQty = _tHeMoveItemSerialNoManager.GetPackQty(item.AcIdent, item.AnQty);

            // The item update also receives the NotCreatePckg flag from the client and the parent
            // order's way of sale.
            var resultItem = _mapper.Map<PaOrderItem>(_theOrderItemManager.Update(item, UserClaimsHelper.Id(User), model.NotCreatePckg, vheOrder.AcWayOfSale));
            // AsNoTracking reads the header by key without adding it to the change tracker. The
            // saved item is then attached to the response separately.
            var result = _mapper.Map<OrderChangeResponse>(_theOrderManager.GetVheOrder().AsNoTracking().FirstOrDefault(f => f.AcKey == model.AcKey));
            result.Item = resultItem;

            // Save is called only when the item update came back non-null and without an error.
            // Otherwise this action never calls Save.
            if (resultItem != null && string.IsNullOrEmpty(resultItem.Error))
            {
                _unitOfWork.Save();
            }

            return result;
        }

        /// <summary>
        /// The item is deleted only if OrderBeforeDelete allows it. The steps run in this order:
        /// remove the item's connections, pass the stock reservation the "NK" and "D" codes, delete
        /// the item, save, and finally call RecalculateHead after the save.
        /// </summary>
        [HttpDelete]
        [Route("{id}/{anNo}/{fromCalendar}")]
        public OrderChangeResponse RemoveItem(string id, int anNo, bool fromCalendar)
        {
            var deleted = _theOrderManager.OrderBeforeDelete(id, UserClaimsHelper.Id(User));
            if (deleted)
            {
                _theOrderItemManager.DeleteOrderItemConnections(id, anNo);
                _theOrderManager.OrderStockRes(id, anNo, "NK", "D");
                _theOrderItemManager.Delete(id, anNo);
                _unitOfWork.Save();

                _theOrderManager.RecalculateHead(id);
            }

            // The response is always built from the reloaded order, even when the deletion was
            // refused.
            var order = _theOrderManager.GetByAcKey(id);
            var tHeOrderItemsCount = order.THeOrderItem.Count;
            var result = _mapper.Map<OrderChangeResponse>(order);
            // When no lines remain and the call came from the calendar, the client is told to drop
            // the calendar entry. CanFiscalize is true only when AcFiscStatus equals the string
            // "1".
            if (tHeOrderItemsCount == 0 & fromCalendar)
            {
                result.DeleteOrderFromCalendar = true;
                result.CanFiscalize = order.AcFiscStatus == 1.ToString();
            }

            return result;
        }

        /// <summary>
        /// A contract price is looked up for each item only when a Subject is given. The lookup
        /// uses the current time and an empty warehouse. A missing price leaves
        /// SetItemContractPrice unchanged.
        /// </summary>
        [HttpPost]
        [Route("get-items")]
        public List<PaOrderItem> GetItemsById(GetIdentItemsByAcKey model)
        {
            var items = _mapper.Map<List<PaOrderItem>>(_theOrderItemManager.GetItemsByAcKey(model.AcKey).ToList());
            // The fixed assets are loaded once and then matched to each item by inventory number.
            // An item with no match gets a null FixedAssetName.
            var fixedAssets = _tHeFaManager.GetFixedAssets().ToList();
            items.ForEach(item =>
            {
                if (!string.IsNullOrEmpty(model.Subject))
                {
                    var request = new GetItemContractPriceRequest
                    {
                        Ident = item.Ident,
                        Classif = item.Classif,
                        Subject = model.Subject,
                        SubjectType = model.SubjectType,
                        Type = model.SaleType,
                        Warehouse = string.Empty,
                        Date = DateTime.Now
                    };
                    var price = _setItemManager.GetItemContractPrice(request);
                    if (price != null)
                    {
                        item.SetItemContractPrice = price.Price;
                    }
                }
                item.FixedAssetName = fixedAssets.Where(q => q.AcInventNum == item.FixedAsset).FirstOrDefault()?.AcName;
            });

            return items;
        }

        [HttpGet]
        [Route("get-buyer-docTypes")]
        public List<DocumentType> GetBuyerDocTypes(string search)
        {
            // ProjectTo turns the doc-type query into a DocumentType projection before ToList runs
            // it.
            return _mapper.ProjectTo<DocumentType>(_documentTypeManager.GetBuyerOrdersDocTypes(search)).ToList();
        }

        [HttpGet]
        [Route("get-supplier-docTypes")]
        public List<DocumentType> GetSupplierDocTypes(string search)
        {
            return _mapper.ProjectTo<DocumentType>(_documentTypeManager.GetSupplierOrdersDocTypes(search)).ToList();
        }

        [HttpGet]
        [Route("get-create-document-docTypes")]
        public List<DocumentType> GetCreateDocumentDocTypes(string search, OrderType orderType)
        {
            // POS document types are always included. Buyer orders add wholesale types and
            // supplier orders add received-bill types, while any other OrderType gets only the POS
            // list. The combined list is sorted by AcDocType before mapping.
            var docTypes = _documentTypeManager.GetPOSDocumentTypes(search).ToList();

            switch (orderType)
            {
                case OrderType.Buyer:
                    docTypes.AddRange(_documentTypeManager.GetWholesaleDocTypes(false, search));
                    break;
                case OrderType.Supplier:
                    docTypes.AddRange(_documentTypeManager.GetReceivedBillsDocTypes(true, true, true, search));
                    break;
            }

            return _mapper.Map<List<DocumentType>>(docTypes.OrderBy(o => o.AcDocType));
        }

        /// <summary>
        /// Merges three sets of links: move links for the key, each with the move's AnForPay as its
        /// value text; order-item links where the key is the main key; and order-item links where
        /// it is the linked key. On an exception the error is logged and an empty PagedResult is
        /// returned instead of an error status.
        /// </summary>
        [HttpGet]
        [Route("get-order-links")]
        public ActionResult<PagedResult<PaConnectionDataPoc>> GetOrderLinks(string acKey)
        {
            try
            {
                var allConnections = new List<PaConnectionDataPoc>();
                var moveConnections = new List<PaConnectionDataPoc>();

                var connections = _tHeLinkMoveItemOrderItemManager.GetByLinkKey(acKey);
                if (connections!=null)
                {
                    moveConnections = _mapper.Map<List<PaConnectionDataPoc>>(connections);

                    moveConnections.ForEach(moveConn =>
                    {
                        // Runs one move lookup per move connection, and reads AnForPay from each
                        // result.
                        var theMove = _theMoveManager.GetById(moveConn.Aclnkkey);
                        moveConn.Acvalue = theMove.AnForPay.ToString();
                    });
                }

                var orderConnectionsForAcKey = _tHeLinkOrderItemOrderItemManager.GetByAcKey(acKey).ToList();
                var orderConnectionsForAcLnkKey = _tHeLinkOrderItemOrderItemManager.GetByAcLnkKey(acKey).ToList();

                allConnections.AddRange(moveConnections);
                allConnections.AddRange(_mapper.Map<List<PaConnectionDataPoc>>(orderConnectionsForAcKey));
                allConnections.AddRange(_mapper.Map<List<PaConnectionDataPoc>>(orderConnectionsForAcLnkKey));

                return new PagedResult<PaConnectionDataPoc> { Items = allConnections, TotalItems = allConnections.Count };
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "OrderV2.GetOrderLinks",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(acKey),
                    Status = (int)LogStatusType.Failed,
                    UserName = UserClaimsHelper.Username(User)
                });
            }

            return new PagedResult<PaConnectionDataPoc>();
        }

        /// <summary>
        /// Only reports what blocks a deletion and deletes nothing. When anNo is given, the check
        /// covers that one line, and if the line does not exist the result comes back with no flags
        /// set. The checks add up, so several flags can be set together, and ShowError is raised
        /// whenever any blocker is found. Any exception is logged and answered with 404.
        /// </summary>
        [HttpGet("check-for-delete")]
        public ActionResult<CanDeleteOrderResponse> OrderCheckForDelete(string acKey, string type, int? anNo)
        {
            try
            {
                var result = new CanDeleteOrderResponse();
                var orderItem = new VHeOrderItem();
                var order = _theOrderManager.GetByAcKey(acKey);

                if (anNo.HasValue)
                {
                    orderItem = _theOrderItemManager.GetByAcKey(acKey, anNo.Value);
                    if (orderItem == null)
                        return result;
                }

                var cashRegItems = _cashRegManager.GetItemsByAcKeyAndType(acKey, type);
                var checkIfMoveIdUsedResult = _tHePayOrderManager.CheckIfMoveIdUsed(acKey);
                var linkPayFgnTransMove = _tHeLinkPayFgnTransMoveManager.GetByLnkKey(acKey);

                // Any one of these blocks the deletion as cash or transfer related: a pay order
                // that uses the key, at least one foreign-transfer link, or at least one
                // cash-register item for the key and type.
                if (checkIfMoveIdUsedResult?.IsPayorderExist == true || 
                    linkPayFgnTransMove?.Count() > 0 ||
                    (cashRegItems != null && cashRegItems.Count() > 0))
                {
                    result.ShowError = true;
                    result.HasCashExpenditureOrTransfer = true;
                }

                //Check security
                var setSecurity = _documentTypeManager.GetDocTypeSecurity(order.AcDocType);
                // Department and warehouse security rows are looked up by the order key. A null
                // row means no restriction.
                var departmentSecurity = _theOrderManager.GetDepartmentSecurityForOrder(order.AcKey);
                var warehouseSecurity = _theOrderManager.GetWarehouseSecurityForOrder(order.AcKey);
                bool? setItmCategSecurity = null;
                if (anNo.HasValue)
                {
                    // SingleOrDefault throws when more than one category security row matches the
                    // item's classification, and the catch turns that into 404. The cost-driver
                    // lookup below takes the first match instead.
                    setItmCategSecurity = _setItemCategoryManager.GetSetItemCategorySecurity().SingleOrDefault(x => x.AcClassif == orderItem.TheSetItemNavigation.AcClassif)?.AnPermissionDelete;
                }
                bool? costDrvSecurity = null;
                if (anNo.HasValue)
                {
                    costDrvSecurity = _setItemManager.GetSetItemCostDrvSecurity().FirstOrDefault(x => x.AcCostDrv == orderItem.AcCostDrv)?.AnPermissionDelete;
                }

                // Because && binds tighter than ||, each rule stands on its own. The doc type
                // blocks the deletion if either its delete permission or its confirmed-delete
                // permission is false. The category and cost-driver rules apply only to line-level
                // checks, and a null rule never blocks.
                if (setSecurity != null && (!setSecurity.AnPermissionDelete || !setSecurity.AnPermissionConfirmedDelete) ||
                    departmentSecurity != null && !departmentSecurity.AnPermissionDelete ||
                    warehouseSecurity != null && !warehouseSecurity.AnPermissionDelete ||
                    (setItmCategSecurity != null && !setItmCategSecurity.Value) || 
                    (costDrvSecurity != null && !costDrvSecurity.Value))
                {
                    result.ShowError = true;
                    result.MissingDeletePermission = true;
                }

                var linkMnemoOrder = _vMnLinkMnemoOrderManager.GetByAcLnkKey(acKey);
                if (linkMnemoOrder != null)
                {
                    result.ShowError = true;
                    result.HasLinkMnemoOrder = true;
                }

                // anNo is passed as it is, and may be null, so the work-order and plan lookups
                // also cover whole-order checks. A work-order match returns its key so the client
                // can point to it.
                var linkWoexOrderItem = _tHfLinkWoexOrderItemManager.GetByAcLnkKeyAndAnNo(acKey, anNo);
                if (linkWoexOrderItem != null)
                {
                    result.ShowError = true;
                    result.HasWorkOrder = true;
                    result.WorkOrderAcKey = linkWoexOrderItem.AcKey;
                }

                var vhfPlanItemSi = _vHfPlanItemSiManager.GetByAcLnkKeyAndAnNo(acKey, anNo).ToList();
                if (vhfPlanItemSi != null && vhfPlanItemSi.Count > 0)
                {
                    result.ShowError = true;
                    result.DocumentAddedToThePlan = true;
                    result.DocumentPlanItems = _mapper.Map<List<PaPlanItemSi>>(vhfPlanItemSi);
                }

                // The dispatch list is checked only for type "P". A nonzero dispatched quantity
                // sets DocumentAddedToDispatchList, and a zero quantity sets the WithoutQuantity
                // flag instead.
                if (type == "P")
                {
                    var dispatchList = _tHeOrderDispListManager.GetByAcKey(acKey);
                    if (dispatchList != null)
                    {
                        result.ShowError = true;

                        if (dispatchList.AnQtyDispDoc != 0)
                        {
                            result.DocumentAddedToDispatchList = true;
                        }
                        else
                        {
                            result.DocumentAddedToDispatchListWithoutQuantity = true;
                        }
                    }
                }

                // For whole-order checks, CheckIfLastDoc is called with "O". When the order is not
                // the last document, ShowError is set without any specific flag.
                if (!anNo.HasValue)
                {
                    result.IsLastDoc = _theMoveManager.CheckIfLastDoc(acKey, "O");
                    if (!result.IsLastDoc)
                    {
                        result.ShowError = true;
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "OrderV2.OrderCheckForDelete",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(new { acKey, type, anNo }),
                    Status = (int)LogStatusType.Failed,
                    UserName = UserClaimsHelper.Username(User)
                });

                return NotFound();
            }
        }

        /// <summary>
        /// Returns false when OrderBeforeDelete refuses or when any step throws. The order of steps
        /// is: release the stock reservations, delete the connections, delete the cash-register
        /// entries when a type is given (using the raw id and the InvoiceHelper-formatted key),
        /// delete the order, and then call Save once.
        /// </summary>
        [HttpDelete]
        [Route("remove")]
        public bool Remove(string id, string type)
        {
            try
            {
                var deleted = _theOrderManager.OrderBeforeDelete(id, UserClaimsHelper.Id(User));
                if (deleted)
                {
                    _theOrderManager.OrderStockResDelOrd(id);

                    _theOrderManager.DeleteOrderConnections(id);

                    if (!string.IsNullOrEmpty(type))
                        _cashRegisterManager.DeleteBPBI(id, InvoiceHelper.FormatAcKey(id), type);

                    _theOrderManager.Delete(id);

                    _unitOfWork.Save();
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "OrderV2.Remove",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = id,
                    Status = (int)LogStatusType.Failed,
                    UserName = UserClaimsHelper.Username(User)
                });

                return false;
            }

            return true;
        }

        /// <summary>
        /// A null connection set returns null rather than an empty list. Exceptions are logged and
        /// answered with 404.
        /// </summary>
        [HttpGet]
        [Route("get-advance-payments-for-order/{id}")]
        public ActionResult<List<PaLinkMoveItemOrderItem>> GetAdvancePaymentsForOrder(string id)
        {
            try
            {
                var connections = _tHeLinkMoveItemOrderItemManager.GetAdvancePaymentsById(id);
                if (connections != null)
                    return _mapper.Map<List<PaLinkMoveItemOrderItem>>(connections);

                return null;
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "OrderV2.GetAdvancePaymentsForOrder",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = id,
                    Status = (int)LogStatusType.Failed,
                    UserName = UserClaimsHelper.Username(User)
                });
                return NotFound();
            }
        }

        /// <summary>
        /// The manager's response converts implicitly to ActionResult. Only a thrown exception
        /// turns into 404.
        /// </summary>
        [HttpPost]
        [Route("create-advance-payment-from-order")]
        public ActionResult<AdvancePaymentCreateResponse> CreateAdvancePaymentFromOrder(AdvancePaymentCreateRequest data)
        {
            try
            {
                return _theMoveManager.CreateAdvancePayment(data, UserClaimsHelper.Id(User));
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "OrderV2.CreateAdvancePaymentFromOrder",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = (int)LogStatusType.Failed,
                    UserName = UserClaimsHelper.Username(User)
                });
                return NotFound();
            }
        }

        /// <summary>
        /// When SelectedIdentsJsonString is not empty, it must be a JSON array of integers and it
        /// replaces SelectedIdents. For example, "[1,3]" becomes the list 1, 3.
        /// </summary>
        [HttpPost]
        [Route("create-new-document")]
        public OrderCreateDocumentResponseData CreateNewDocument(OrderCreateNewDocumentRequest model)
        {
            if (!string.IsNullOrEmpty(model.SelectedIdentsJsonString))
                model.SelectedIdents = JsonConvert.DeserializeObject<List<int>>(model.SelectedIdentsJsonString);

            return _mapper.Map<OrderCreateDocumentResponseData>(_theOrderManager.CreateNewDocument(model, UserClaimsHelper.Id(User)));
        }

        /// <summary>
        /// Returns null when the manager finds no neighbour or returns the same key, which happens
        /// at the edge of the list. Otherwise the response is the full GetById model, including
        /// workers, assets and the active task.
        /// </summary>
        [HttpPost]
        [Route("get-neighbour")]
        public async Task<PaOrder> GetNeighbour(GetNeighbourRequest model)
        {
            var acKey = _theOrderManager.GetNeighbour(model.AcKey, model.DocType, model.IsPrevious, model.FilterSubjectId);

            if (string.IsNullOrEmpty(acKey) || acKey == model.AcKey)
                return null;

            return await GetById(acKey);
        }

        [HttpGet]
        [Route("get-last-docType")]
        public async Task<DocumentType> GetLastDocType(OrderType orderType)
        {
            // The query asks for the last ten orders of the given type, orders them by insert time
            // and takes the last one, which is the newest. The Include calls load the doc type and
            // its receiver so the mapping can use them.
            var order = _theOrderManager.GetOrders(new PaOrderListRequest() { OrderType = orderType, OnlyLastTen = true })
                .Include(i => i.AcDocTypeNavigation)
                .ThenInclude(t => t.AcReceiverNavigation)
                .OrderBy(o => o.AdTimeIns).LastOrDefault();

            return order != null ? _mapper.Map<DocumentType>(order.AcDocTypeNavigation) : null;
        }

        #region Private methods
        /// <summary>
        /// Builds the template for a new order. Date and date each read DateTime.Now separately.
        /// DateValid is the current time plus the first system-parameter row's default validity
        /// days, so 14 days gives a DateValid 14 days ahead. The exchange rate starts at 1.
        /// </summary>
        private async Task<PaOrder> CreateDefaultOrderModel()
        {
            var user = await GetUserForIdentity();

            var date = DateTime.Now;
            var daysForValid = _tPaSysParamManager.Get().FirstOrDefault().AnDefDaysForOrderValid;

            var defaultOrder = new PaOrder
            {
                Date = DateTime.Now,
                FXRate = 1,
                ClerkId = UserClaimsHelper.Id(User),
                Clerk = user,
                DaysForValid = daysForValid,
                DateValid = date.AddDays(daysForValid)
            };
            // Requires a user row for the current id, because SubjectId is read from it.
            SetOrderDataForB2BGranule(defaultOrder, user.SubjectId);

            return defaultOrder;
        }

        /// <summary>
        /// Filters system users by the id in the claims, projects them to PaSysUser, and returns
        /// null when none matches.
        /// </summary>
        private async Task<PaSysUser> GetUserForIdentity()
        {
            var query = _sysUserManager.Get().Where(x => x.AnUserId == UserClaimsHelper.Id(User));

            return await _mapper.ProjectTo<PaSysUser>(query).FirstOrDefaultAsync();
        }
        #endregion

        #region Granules
        /// <summary>
        /// Only with the GR_B2B granule does the user's subject become both the consignee and the
        /// receiver, with the way of sale taken from that subject. Without the granule the order is
        /// left unchanged.
        /// </summary>
        private void SetOrderDataForB2BGranule(PaOrder order, string subjectId)
        {
            if (_userAuthService.HasGranule("GR_B2B"))
            {
                var subj = _subjectManager.GetById(subjectId);
                order.ConsigneeId = subjectId;
                order.Consignee = _mapper.Map<PaSubject>(subj);
                order.ReceiverId = subjectId;
                order.Receiver = _mapper.Map<PaSubject>(subj);
                order.WayOfSale = subj.AcWayOfSale;
            }
        }
        #endregion
    }
}
