/*
 * Serves authenticated API endpoints for inventory documents: paged listing, lookup by key, a
 * blank template for a new document, deletion, lookup lists for the edit form, and recalculation
 * of one item line. Each action hands data access to an injected manager, maps domain rows to
 * contract types with AutoMapper, and reads the user id, localization and user name from the
 * caller's claims. Only DeleteInventory and UpdateIdent call the shared unit of work's Save.
 * UpdateIdent fills derived item fields, saves the item, recomputes document totals from the item
 * view rows, saves again, and finally asks the move manager to update the document sums.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2.ReceivedBill;
using LanreVex.WebApi.Contracts.v2.Tax;
using LanreVex.WebApi.Controllers.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SELTATIX.Contracts.Enums;

namespace LanreVex.WebApi.Controllers
{
    /// <summary>
    /// Applies to every action here, so each endpoint needs an authenticated user; the route prefix
    /// comes from the class name, giving api/Inventory.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class InventoryController : ControllerBase
    {
        private readonly IVRwInventoryLinkManager _vRwInventoryLinkManager;
        private readonly IDocumentTypeManager _documentTypeManager;
        private readonly ITheMoveManager _theMoveManager;
        private readonly ITPaSysParamManager _tPaSysParamManager;
        private readonly IDocTypeStatusManager _docTypeStatusManager;
        private readonly IVHeSetPayRefTemplateManager _vHeSetPayRefTemplateManager;
        private readonly IDocTextManager _docTextManager;
        private readonly IPaymentMethodManager _paymentMethodManager;
        private readonly ITPaSysParamPrimCurrManager _tPaSysParamPrimCurrManager;
        private readonly ITaxManager _taxManager;
        private readonly IMeasurementUnitManager _measurementUnitManager;
        private readonly IDepartmentManager _departmentManager;
        private readonly ISubjectManager _subjectManager;
        private readonly ITheMoveItemManager _theMoveItemManager;
        private readonly ITHeMoveItemSerialNoManager _tHeMoveItemSerialNoManager;
        private readonly IVHeMoveItemIsSerialNoManager _vHeMoveItemIsSerialNoManager;
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        private readonly ISysUserManager _userManager;
        /// <summary>
        /// Log entries written here use the AuthenticationController category, not this
        /// controller's.
        /// </summary>
        private readonly Microsoft.Extensions.Logging.ILogger<AuthenticationController> _logger;
        

        public InventoryController(IVRwInventoryLinkManager vRwInventoryLinkManager, IDocumentTypeManager documentTypeManager,
            ITheMoveManager theMoveManager, ITPaSysParamManager tPaSysParamManager, IDocTypeStatusManager docTypeStatusManager,
            IVHeSetPayRefTemplateManager vHeSetPayRefTemplateManager, IDocTextManager docTextManager, IPaymentMethodManager paymentMethodManager, ITPaSysParamPrimCurrManager tPaSysParamPrimCurrManager,
            ITaxManager taxManager, IMeasurementUnitManager measurementUnitManager, IDepartmentManager departmentManager, ISubjectManager subjectManager, ITheMoveItemManager theMoveItemManager, 
            ITHeMoveItemSerialNoManager tHeMoveItemSerialNoManager, IVHeMoveItemIsSerialNoManager vHeMoveItemIsSerialNoManager, ISysUserManager userManager,
            Microsoft.Extensions.Logging.ILogger<AuthenticationController> logger, IMapper mapper, IUnitOfWork unitOfWork)
        {
            _vRwInventoryLinkManager = vRwInventoryLinkManager;
            _documentTypeManager = documentTypeManager;
            _logger = logger; 
             _mapper = mapper;
            _unitOfWork = unitOfWork;
            _theMoveManager = theMoveManager;
            _tPaSysParamManager = tPaSysParamManager;
            _docTypeStatusManager = docTypeStatusManager;
            _vHeSetPayRefTemplateManager = vHeSetPayRefTemplateManager;
            _docTextManager = docTextManager;
            _paymentMethodManager = paymentMethodManager;
            _tPaSysParamPrimCurrManager = tPaSysParamPrimCurrManager;
            _taxManager = taxManager;
            _measurementUnitManager = measurementUnitManager;
            _departmentManager = departmentManager;
            _subjectManager = subjectManager;
            _theMoveItemManager = theMoveItemManager;
            _tHeMoveItemSerialNoManager = tHeMoveItemSerialNoManager;
            _vHeMoveItemIsSerialNoManager = vHeMoveItemIsSerialNoManager;
            _userManager = userManager;
        }

        [HttpPost]
        [Route("GetInventoryList")]
        public PagedResult<PaInventoryLink> GetInventoryList(PaMoveListRequest data)
        {
            // Hands PrepareSort the insertion-time column name of the inventory view before the
            // query is built.
            data.PrepareSort(nameof(LanreVex.WebApiDomain.Models.VRwInventoryLink.AdTimeIns));
            var query = _vRwInventoryLinkManager.Get(data);

            // TotalItems counts the whole filtered query before paging, so the client can work out
            // the page count, while Items holds only the rows of the requested page.
            return new PagedResult<PaInventoryLink>
            {
                TotalItems = query.Count(),
                Items = _mapper.Map<List<PaInventoryLink>>(query.Paginate(data))
            };
        }
        [HttpGet]
        [Route("{id}")]
        public ActionResult<PaInventoryLink> GetById(string id)
        {
            var result = _vRwInventoryLinkManager.GetById(id);
            if (result != null)
            {
                // A found row is mapped to the contract type; a null result falls through to a
                // 404.
                return _mapper.Map<PaInventoryLink>(result);
            }

            return NotFound();
        }

        [HttpGet]
        [Route("get")]
        public async Task<ActionResult<PaMove>> Get(string? acKey)
        {
            // A null or empty key returns a template for a new document instead of a lookup:
            // today's date and time, rate 1, reference code "99" and the current user as clerk.
            // Nothing is stored.
            if (string.IsNullOrEmpty(acKey))
            {
                var now = DateTime.Now;
                var resultNew = new PaMove
                {
                    Date = now,
                    FxRate = 1,
                    RefCode = "99"

                };
                resultNew.ClerkId = UserClaimsHelper.Id(User);

                // The clerk is looked up by the claim user id; FirstOrDefault leaves Clerk null
                // when no user matches.
                resultNew.Clerk = _mapper.ProjectTo<PaSysUser>(_userManager.Get().Where(x => x.AnUserId == UserClaimsHelper.Id(User))).FirstOrDefault();
                return resultNew;
            }

            var result = _theMoveManager.GetById(acKey);
            if (result == null)
            {
                return NotFound();
            }

            // The caller's localization travels in the mapping options, so mapping steps can read
            // it while building the response.
            var resultMapped = _mapper.Map<PaMove>(result, opt => opt.Items[AutomapperOptVariables.Localization] = UserClaimsHelper.Localization(User));
            // Takes the first system parameter row and copies its non-material open date onto the
            // response.
            var param = _tPaSysParamManager.Get().FirstOrDefault();
            resultMapped.MoveNonMatOpenDate = param.AdMoveNonMatOpenDate;
            var tax = _theMoveManager.TestAllPeriods(acKey, UserClaimsHelper.Id(User));
            // A null check result or an empty Error means the tax period is open; any error text
            // marks it locked, and that text is sent to the client as TaxPeriodError.
            if (tax == null || string.IsNullOrEmpty(tax.Error))
            {
                resultMapped.IsTaxPeriodLocked = false;
            }
            else
            {
                resultMapped.IsTaxPeriodLocked = true;
                resultMapped.TaxPeriodError = tax.Error;
            }

            return resultMapped;
        }

        [HttpPost]
        [Route("DeleteInventory")]
        public ActionResult<CanDeleteResponse> DeleteInventory(InventoryDeleteRequest data)
        {
            // Any exception in the delete path is logged and answered with 404, not a server
            // error.
            try {
                var result = new CanDeleteResponse();
                var movement = _vRwInventoryLinkManager.GetById(data.AcKey);
                // Permissions come from the document type of the stored document; when no security
                // record exists the delete is allowed to go ahead.
                var security = _documentTypeManager.GetDocTypeSecurity(movement.AcDocType);
                // Overwrites whatever the client sent for StockForMadeItems with the value from
                // the first system parameter row before InventoryDelete reads the request.
                data.StockForMadeItems = _tPaSysParamManager.Get().Select(s => s.AcStockForMadeItems).FirstOrDefault();

                if (security != null && !security.AnPermissionDelete)
                {
                    result.ShowError = true;
                    result.MissingDeletePermission = true;
                }

                // When the delete permission is missing, the response carries ShowError and
                // MissingDeletePermission and nothing is deleted or saved.
                if (!result.ShowError)
                {
                    var deleteEvent = _vRwInventoryLinkManager.InventoryDelete(data, UserClaimsHelper.Id(User));
                    if (deleteEvent != null)
                    {
                        result.Response = deleteEvent;
                    }

                    // Save runs even when InventoryDelete returned null; Response then stays
                    // unset.
                    _unitOfWork.Save();
                }
                return result;
            }
            catch (Exception ex)
            {
                // The serialized request is logged with the user and domain, so the failed delete
                // can be matched to its input.
                _logger.LogError(new LogModelOut
                {
                    Action = "DeleteInventory",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = ex.Message,

                    Request = JsonConvert.SerializeObject(data),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });
                return NotFound();
            }
        }

        [HttpGet]
        [Route("doc-type-data")]
        public DocTypeData GetDocTypeData(string docTypeId)
        {
            // A missing document type id gives an empty response body instead of an error.
            if (string.IsNullOrEmpty(docTypeId))
            {
                return null;
            }

            var docType = _documentTypeManager.GetInventoryDocumentTypes("").Where(x => x.AcDocType == docTypeId);
            var docTypes = docType.Select(x => new
            {
                Id = x.AcDocType,
                Receiver = x.AcReceiver,
                PayMethod = x.AcPayMethod,
            })
                .FirstOrDefault();



            // Only the statuses are returned, as value/label pairs with names trimmed of
            // surrounding spaces.
            var dto = new DocTypeData
            {
                DocTypeStatuses = _docTypeStatusManager.Get(docTypeId)
                .Select(x => new ValueLabelDto<string>
                {
                    Value = x.AcStatus,
                    Label = x.AcName.Trim()
                })
                .ToList(),

            
            };

            return dto;
        }

        [HttpGet]
        [Route("form-filters")]
        public ReceivedBillFormFiltersDto GetFormFilters()
        {
            // Gathers every dropdown list of the inventory form in one response; the tax list gets
            // true as its argument only when the caller's localization is English.
            return new ReceivedBillFormFiltersDto
            {
                DocType = _mapper.ProjectTo<ReceivedBillDocType>(this._documentTypeManager.GetInventoryDocumentTypes("")).ToList(),
                RefCodes = _mapper.ProjectTo<ValueLabelDto<string>>(_vHeSetPayRefTemplateManager.Get()).ToList(),
                MethodOfProcurement = WayOfSaleHelper.GetMethodsOfProcurementForLocale(UserClaimsHelper.Localization(User)),
                Statements = _mapper.ProjectTo<ValueLabelDto<string>>(_docTextManager.Get()).ToList(),
                Taxes = _mapper.ProjectTo<TaxBasicDto>(_taxManager.Get(UserClaimsHelper.Localization(User) == Localization.Code.EN)).ToList(),
                MeasurementUnits = _mapper.ProjectTo<ValueLabelDto<string>>(_measurementUnitManager.GetUnitsForDropdown()).ToList(),
                Departments = _mapper.ProjectTo<ValueLabelDto<string>>(_subjectManager.GetDepartments()).ToList(),
                Warehouses = _mapper.ProjectTo<ValueLabelDto<string>>(_subjectManager.GetWarehouses(false)).ToList()
            };
        }

        [HttpGet]
        [Route("get-docTypes")]
        public List<ReceivedBillDocType> GetDocumentTypes(string? search)
        {
            // The search text is passed through as given; GetFormFilters passes an empty string to
            // the same method.
            return _mapper.ProjectTo<ReceivedBillDocType>(_documentTypeManager.GetInventoryDocumentTypes(search)).ToList();
        }

        [HttpPost]
        [Route("UpdateIdent")]
        public ActionResult<InvoiceItemUpdateDataResponse> UpdateIdent(CalculateAndUpdateIdent data)
        {
            // Decimal constants keep the VAT arithmetic below in decimal.
            var one = (decimal)1;
            var hundred = (decimal)100;
            var invoice = _theMoveManager.GetById(data.InvoiceItemUpdateData.AcKey);
            // The stored item is found by document key and item number; its VAT rate, VAT codes
            // and rebate replace any values the client sent.
            var moveItemIsSerialNo = _theMoveItemManager.GetInventoryItemById(data.InvoiceItemUpdateData.AcKey, data.InvoiceItemUpdateData.AnNo);
            data.InvoiceItemUpdateData.AcKey = data.InvoiceItemUpdateData.AcKey;
            // Every update through this endpoint is recorded with this fixed author string.
            data.InvoiceItemUpdateData.Author = "PrometInventura";
            // Pack quantity is derived again from the ident and the new quantity on every call.
            data.InvoiceItemUpdateData.PackQuantity = _tHeMoveItemSerialNoManager.GetPackQty(data.InvoiceItemUpdateData.Ident, data.InvoiceItemUpdateData.Quantity);
            data.InvoiceItemUpdateData.VAT = (decimal)moveItemIsSerialNo.AnVat;
            data.InvoiceItemUpdateData.VATCode = moveItemIsSerialNo.AcVatcode;
            data.InvoiceItemUpdateData.VATCodeTR = moveItemIsSerialNo.AcVatcodeTr;
            data.InvoiceItemUpdateData.Rabate = (decimal)moveItemIsSerialNo.AnRebate;


            // ChangeField names the field the user edited, and the code keeps Quantity = Duty +
            // DirectCost. Example: Quantity 10 with DirectCost 3 gives Duty 7; editing Duty to 7
            // with DirectCost 3 gives Quantity 10.
            if (data.ChangeField == "quantity")
            {
                data.InvoiceItemUpdateData.Duty = data.InvoiceItemUpdateData.Quantity - data.InvoiceItemUpdateData.DirectCost;

            }
            else if (data.ChangeField == "duty")
            {
                data.InvoiceItemUpdateData.Quantity = data.InvoiceItemUpdateData.Duty + data.InvoiceItemUpdateData.DirectCost;

            }
            else
            {
                // Sale price includes VAT and retail price does not. With VAT 22, a retail price
                // of 100 gives a sale price of 122, and a sale price of 122 gives back 100. Any
                // other ChangeField leaves all fields as sent.
                if (data.ChangeField == "rtPrice")
                {
                    data.InvoiceItemUpdateData.SalePrice = (data.InvoiceItemUpdateData.RetailPrice * (one + (data.InvoiceItemUpdateData.VAT / hundred)));
                }
                else if (data.ChangeField == "salePrice")
                {
                    data.InvoiceItemUpdateData.RetailPrice = (data.InvoiceItemUpdateData.SalePrice / (one + (data.InvoiceItemUpdateData.VAT / hundred)));
                }



            }

            // The item is saved before the view rows are read below, so the totals are computed
            // from the stored update.
            var result = _theMoveItemManager.UpdateInvoiceItem(data.InvoiceItemUpdateData, invoice, UserClaimsHelper.Id(User));
            _unitOfWork.Save();
            // Totals are recomputed only when the manager reports status "T".
            if (result.Status == "T")
            {
                // Warehouse value of the line is its quantity times the price used for valuation.
                result.WarehouseValue = result.Quantity * result.PriceForValue;

                decimal anValueSum = 0;
                // Totals run over every item row of the document. Example: rows with duty 2 at
                // stock price 5 and duty 3 at stock price 10 give AnValue and Sum of 40.
                var data1 = _vHeMoveItemIsSerialNoManager.GetInventoryDataByAcKey(data.InvoiceItemUpdateData.AcKey).ToList();
                data1.ForEach(item =>
                {

                    anValueSum = anValueSum + (decimal)(item.AnDuty * (decimal)item.AnStockPrice);
                });
                // The document's value is changed on the loaded entity and the second Save below
                // follows that change.
                invoice.AnValue = anValueSum;
                result.Sum = (decimal)data1.Sum(x => x.AnDuty * (decimal)x.AnStockPrice);
                // SumWithVat uses the in-sale price, SumValue the retail price, and SumStock
                // weighs stock price by quantity instead of duty.
                result.SumWithVat = (decimal)data1.Sum(x => x.AnDuty * x.AnInSalePrice);
                result.SumValue = (decimal)data1.Sum(x => x.AnDuty * (decimal)x.AnRtprice);
                result.SumStock = data1.Sum(x => x.AnQty * (decimal)x.AnStockPrice);
                _unitOfWork.Save();
            }
            // The document sums are updated whatever the item status was.
            _theMoveManager.MoveUpdateSum(data.InvoiceItemUpdateData.AcKey, UserClaimsHelper.Id(User));

            return result;
        }
    }
}
