/*
 * Serves authenticated HTTP endpoints for set items (rows of tHE_SetItem): paged and filtered
 * lookups, create, update and delete, a two-step product import (sort, then import), stock
 * queries, per-warehouse price rows and PDF printouts. Most endpoints hand the work to an injected
 * manager and map results through AutoMapper, usually from the entity to PaSetItemInt and then to
 * PaSetItem. Writes made through the managers are committed by the shared unit of work's Save, so
 * each write path calls Save after its manager calls. Print endpoints store a temporary user
 * template under a new GUID, ask the printing client to render it by that name, and then remove
 * it.
 */
#pragma warning disable
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Extensions;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Controllers
{
    /// <summary>
    /// [Authorize] on the class applies to every action, so each route needs an authenticated user,
    /// and [controller] resolves to "SetItem", giving routes such as api/SetItem/Get.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class SetItemController : ControllerBase
    {
        /// <summary>
        /// Holds the bound AppSettings; only LogPaas is read, as the last argument to InsertLog in
        /// the print endpoints.
        /// </summary>
        private readonly AppSettings _appSettings;
        private readonly ISetItemManager _setItemManager;
        private readonly ISetItemTypeManager _setItemTypeManager;
        private readonly ISetItemCategoryManager _setItemCategoryManager;
        private readonly ITaxManager _taxManager;
        private readonly IMeasurementUnitManager _measurementUnitManager;
        /// <summary>
        /// Supplies the free serial numbers that GetSerialNo filters, sorts and pages.
        /// </summary>
        private readonly IVHeSerialNoFreeManager _vHeSerialNoFreeManager;
        private readonly ITHeSetItemSntManager _tHeSetItemSntManager;
        private readonly IAssPackManager _assPackManager;
        private readonly ITPaUserTemplateManager _tPaUserTemplateManager;
        private readonly IWFApiPrintingClient _wFApiPrintingClient;
        private readonly ITPaSysParamManager _tPaSysParamManager;
        private readonly IDocumentTypeManager _documentTypeManager;
        private readonly ISettingsComConfigurationManager _settingsComConfigurationManager;
        private readonly ISetParamTaxManager _setParamTaxManager;
        /// <summary>
        /// Per-warehouse price rows, used by the price-row endpoints and by ItemsLogic to override
        /// an item's prices for one warehouse.
        /// </summary>
        private readonly ISetItemPriceForWrhManager _setItemPriceForWrhManager;
        /// <summary>
        /// Resolves an external item code to an item ident (AcIdent) and its subject (AcSubject) in
        /// the two filtered searches.
        /// </summary>
        private readonly ITHeSetItemExtItemSubjManager _tHeSetItemExtItemSubjManager;
        private readonly ITPaLogManager _tPaLogManager;
        private readonly IMapper _mapper;
        /// <summary>
        /// Shared by all the managers; its Save commits every pending change together, so nothing a
        /// manager adds, updates or removes here is persisted until Save runs.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        /// <summary>
        /// Passed with the current user to UserClaimsHelper.WFApiData to build the credentials for
        /// each printing request.
        /// </summary>
        private readonly ISessionCache _sessionCache;
        /// <summary>
        /// Receives a LogModelOut entry from the catch blocks, carrying the action name, the user's
        /// domain and name, and the serialized request.
        /// </summary>
        private readonly Microsoft.Extensions.Logging.ILogger<AuthenticationController> _logger;

        /// <summary>
        /// Stores the injected services; AppSettings is read once through IOptions.Value, so later
        /// changes to the bound options are not seen by this instance.
        /// </summary>
        public SetItemController(IOptions<AppSettings> appSettings, ISetItemManager setItemManager, ISetItemTypeManager setItemTypeManager
                                , IAssPackManager assPackManager, ISetItemCategoryManager setItemCategoryManager, ITaxManager taxManager
                                , IMeasurementUnitManager measurementUnitManager, IMapper mapper, IUnitOfWork unitOfWork, ITPaUserTemplateManager tPaUserTemplateManager
                                , ITPaSysParamManager tPaSysParamManager, IWFApiPrintingClient wFApiPrintingClient, ISessionCache sessionCache
                                , IDocumentTypeManager documentTypeManager, ISettingsComConfigurationManager settingsComConfigurationManager, ITPaLogManager tPaLogManager
                                , IVHeSerialNoFreeManager vHeSerialNoFreeManager, ISetParamTaxManager setParamTaxManager, ILogger<AuthenticationController> logger
                                , ITHeSetItemSntManager tHeSetItemSntManager, ISetItemPriceForWrhManager setItemPriceForWrhManager
                                , ITHeSetItemExtItemSubjManager tHeSetItemExtItemSubjManager)
        {
            _appSettings = appSettings.Value;
            _assPackManager = assPackManager;
            _setItemManager = setItemManager;
            _setItemTypeManager = setItemTypeManager;
            _setItemCategoryManager = setItemCategoryManager;
            _vHeSerialNoFreeManager = vHeSerialNoFreeManager;
            _tHeSetItemSntManager = tHeSetItemSntManager;
            _taxManager = taxManager;
            _measurementUnitManager = measurementUnitManager;
            _wFApiPrintingClient = wFApiPrintingClient;
            _tPaUserTemplateManager = tPaUserTemplateManager;
            _tPaSysParamManager = tPaSysParamManager;
            _documentTypeManager = documentTypeManager;
            _tPaLogManager = tPaLogManager;
            _settingsComConfigurationManager = settingsComConfigurationManager;
            _setParamTaxManager = setParamTaxManager;
            _setItemPriceForWrhManager = setItemPriceForWrhManager;
            _mapper = mapper;
            _unitOfWork = unitOfWork;
            _sessionCache = sessionCache;
            _logger = logger;
            _tHeSetItemExtItemSubjManager = tHeSetItemExtItemSubjManager;
        }

        /// <summary>
        /// Builds the filtered query once and uses it twice: sorted, paged and projected for the
        /// returned page, and unpaged for the total. With 237 matches and a page size of 20, Items
        /// holds 20 entries and TotalItems is 237.
        /// </summary>
        [HttpPost]
        [Route("Get")]
        public PagedResult<PaSetItem> Get(PaSetItemListRequest data)
        {
            // The manager applies the request's filters; the result is still an unexecuted query,
            // so the sorting and paging below are translated into the same database query.
            var itemsQuery = _setItemManager.Get(data);

            var query = itemsQuery
                .Sort(data)
                .Paginate(data)
                .AsNoTracking()
                .ProjectTo<PaSetItemInt>(_mapper.ConfigurationProvider);

            // Mapping the projected query enumerates it, which is when the page query actually
            // runs; the result then goes through a second in-memory map from PaSetItemInt to
            // PaSetItem.
            var mapped = _mapper.Map<List<PaSetItem>>(query);

            var result = new PagedResult<PaSetItem>
            {
                TotalItems = itemsQuery.Count(),
                Items = mapped
            };

            return result;
        }

        /// <summary>
        /// Before searching, GetByCode chooses how Search is read. Empty or "N" searches the text
        /// as typed. For any other mode Search is first looked up as an external code. "K" always
        /// swaps in the code's item ident. "P" swaps only when the code belongs to the requested
        /// Subject. "I" swaps only when the typed text itself finds nothing. Example: Search "ABC",
        /// mode "I", no item matches "ABC", the code maps to ident "1001", so the search runs for
        /// "1001".
        /// </summary>
        [HttpPost]
        [Route("GetFiltered")]
        public ActionResult<IEnumerable<PaSetItem>> GetFiltered(IdentSearch model)
        {
            IQueryable<THeSetItem> items;
            // The external code lookup and any swap of model.Search happen here, before the main
            // query, because that query reads model.Search.
            if (!string.IsNullOrEmpty(model.GetByCode) && model.GetByCode != "N")
            {
                // A null result means Search is not a known external code, and Search is then used
                // unchanged.
                var exCode = _tHeSetItemExtItemSubjManager.GetByCode(model.Search);
                if (exCode != null)
                {
                    if (model.GetByCode == "K" || (model.GetByCode == "P" && model.Subject == exCode.AcSubject))
                    {
                        model.Search = exCode.AcIdent;
                    }
                    else if (model.GetByCode == "I")
                    {
                        // Runs the normal search with the typed text and materializes it, only to
                        // test whether it finds anything; the results are not used beyond that
                        // test.
                        var item = _setItemManager.GetFiltered(model.Search ?? string.Empty, model.Warehouse, UserClaimsHelper.Localization(User), model.IsAdvPayFisc, model.LimitToSubjectId, model.SpecPayment, model.GetByCode).ToList();
                        if (item == null || item.Count == 0)
                        {
                            model.Search = exCode.AcIdent;
                        }
                    }
                }
            }
            // The main query uses model.Search as possibly replaced above, while model.GetByCode
            // is still passed on to the manager unchanged.
            items = _setItemManager.GetFiltered(model.Search ?? string.Empty, model.Warehouse, UserClaimsHelper.Localization(User), model.IsAdvPayFisc, model.LimitToSubjectId, model.SpecPayment, model.GetByCode);
            if (items != null)
            {
                //Mapping
                var storages = _mapper.Map<List<PaSetItemInt>>(items);
                // Mapping goes through PaSetItemInt first, the same two-step route the other item
                // endpoints use.
                var mapped = _mapper.Map<List<PaSetItem>>(storages);

                // ItemsLogic changes the mapped items in place, applying warehouse prices,
                // contract prices and VAT codes that depend on the search model, and then returns
                // that same list.
                return ItemsLogic(mapped, model);
            }
            // Reached only when the manager returns null; a query that simply matches nothing
            // still takes the branch above and returns an empty list.
            return NotFound();
        }

        [HttpPost]
        [Route("GetById")]
        public ActionResult<PaSetItem> GetById(GetByIdRequest model)
        {
            // ProjectTo turns the mapping into a select on the database side. SingleOrDefault
            // returns null when no item has this Ident, which gives a 404, and it throws when more
            // than one item matches.
            var item = _mapper.ProjectTo<PaSetItemInt>(_setItemManager.Get()).SingleOrDefault(i => i.Ident == model.Id);

            if (item != null)
            {
                return _mapper.Map<PaSetItem>(item);
            }

            return NotFound();
        }

        [HttpPost]
        [Route("GetInventoryDetails")]
        public ActionResult<PaSetItem> GetInventoryDetails(GetByIdRequest model)
        {
            // Runs the same query and mapping as GetById and returns the same result for the same
            // id.
            var item = _mapper.ProjectTo<PaSetItemInt>(_setItemManager.Get()).SingleOrDefault(i => i.Ident == model.Id);

            if (item != null)
            {
                return _mapper.Map<PaSetItem>(item);
            }

            return NotFound();
        }

        [HttpPost]
        [Route("GetDetails")]
        public ActionResult<PaSetItem> GetDetails(GetByIdRequest model)
        {
            // Same lookup as GetById; the extra work is the ItemsLogic call below.
            var item = _mapper.ProjectTo<PaSetItemInt>(_setItemManager.Get()).SingleOrDefault(i => i.Ident == model.Id);

            if (item != null)
            {
                var mapped = _mapper.Map<PaSetItem>(item);
                // The IdentSearch carries only Search. With no SubjectType, Warehouse or Subject
                // set, ItemsLogic loads no tax settings, applies no warehouse prices and fetches
                // no contract price, so the item's VAT fields stay as mapped. The call changes the
                // item in place, which is why its return value is not used.
                ItemsLogic(new List<PaSetItem> { mapped }, new IdentSearch { Search = mapped.Ident });
                return mapped;
            }

            return NotFound();
        }

        [HttpGet]
        [Route("GetByPluCode/{pluCode}")]
        public ActionResult<PaSetItem> GetByPluCode(int pluCode)
        {
            // PluCode is matched exactly. No match returns 404, and two items sharing the code
            // make SingleOrDefault throw.
            var item = _mapper.ProjectTo<PaSetItemInt>(_setItemManager.Get()).SingleOrDefault(x => x.PluCode == pluCode);

            if (item != null)
            {
                return _mapper.Map<PaSetItem>(item);
            }

            return NotFound();
        }

        [HttpPost]
        [Route("Update")]
        public ActionResult<PaSetItem> Update(PaSetItem paSetItem)
        {
            // Any exception, including Single finding no item with this Ident, is returned as a
            // 400 carrying the exception message.
            try
            {
                //Updating
                var item = _setItemManager.Get().Single(i => i.AcIdent == paSetItem.Ident);
                // Copies the request onto the tracked entity. Optional text fields are stored as
                // empty strings rather than null.
                item.AcName = paSetItem.Name;
                item.AcClassif = paSetItem.Classif ?? string.Empty;
                item.AcClassif2 = paSetItem.Classif2 ?? string.Empty;
                item.AcVatcode = paSetItem.VATGroup ?? string.Empty;
                item.AcVatcodeReceive = paSetItem.VATGroupTR ?? string.Empty;
                // The entity's price columns are doubles, so decimals from the request are cast.
                // SellingPrice is stored in AnRtprice and RetailPrice in AnSalePrice.
                item.AnRtprice = (double)paSetItem.SellingPrice;
                item.AnSalePrice = paSetItem.RetailPrice;
                item.AnPriceSupp = (double)paSetItem.SuppliersPrice;
                item.AcUm = paSetItem.Unit;
                // Boolean flags are stored as the strings "T" and "F".
                item.AcPacking = paSetItem.IsArso ? "T" : "F";
                item.AcActive = paSetItem.IsActive ? "T" : "F";
                item.AcSupplier = paSetItem.Supplier ?? string.Empty;
                item.AcCode = paSetItem.Barcode ?? string.Empty;

                // The VAT rate is taken from the tax table only when the request's rate is 0 and a
                // VAT group is named; an unknown group gives 0. Example: VAT 0 with a group whose
                // AnVat is 22 stores 22, while VAT 9.5 is stored as 9.5 whatever the group.
                if (paSetItem.VAT == 0 && !string.IsNullOrEmpty(paSetItem.VATGroup))
                {
                    var tax = _taxManager.GetById(paSetItem.VATGroup);
                    item.AnVat = tax?.AnVat ?? 0;
                }
                else
                {
                    item.AnVat = paSetItem.VAT;
                }

                // The same rule as above, applied to the receiving-side rate and the VATGroupTR
                // group.
                if (paSetItem.VATReceive == 0 && !string.IsNullOrEmpty(paSetItem.VATGroupTR))
                {
                    var taxPriem = _taxManager.GetById(paSetItem.VATGroupTR);
                    item.AnVatreceive = taxPriem?.AnVat ?? 0;
                }
                else
                {
                    item.AnVatreceive = paSetItem.VATReceive;
                }
                   
                item.AcCustTariff = paSetItem.CustTariff ?? string.Empty;
                item.AcSetOfItem = paSetItem.SetOfItem ?? string.Empty;
                // A missing PLU code or weight is stored as 0.
                item.AnPlucode = paSetItem.PluCode.HasValue ? paSetItem.PluCode.Value : 0;
                item.AcForSubject = paSetItem.ForSubject ?? string.Empty;
                item.AnWsprice = (double)paSetItem.WSPrice;
                item.AnWsprice2 = (double)paSetItem.WSPrice2;
                item.AnDimWeight = paSetItem.WeightNet.HasValue ? paSetItem.WeightNet.Value : 0;
                item.AnDimWeightBrutto = paSetItem.WeightGross.HasValue ? paSetItem.WeightGross.Value : 0;
                item.AnPrstTime = paSetItem.PrstTime;
                item.AcPrstUmtime = paSetItem.PrstUMTime;
                // ToPaColor converts the request's color code into the form the entity column
                // stores.
                item.AnColorCode = paSetItem.ColorCode.ToPaColor();
                // Registers the change with the current user's id; the returned entity is what the
                // response is mapped from.
                var oldOne = _setItemManager.Update(item, UserClaimsHelper.Id(User));

                // Packaging is handled after the item, keyed by paSetItem.Ident, and only when
                // IsArso is set.
                CreateOrUpdatePackaging(paSetItem);

                // One Save commits the item and its packaging changes together; if the packaging
                // step throws, Save is never reached.
                _unitOfWork.Save();

                var mappedInt = _mapper.Map<PaSetItemInt>(oldOne);
                var mapped = _mapper.Map<PaSetItem>(mappedInt);

                return mapped;
            }
            catch (Exception e)
            {
                return BadRequest(e.Message);
            }
        }

        /// <summary>
        /// Order of work: map the request to an entity, fill in the VAT rates, choose the value the
        /// ident is generated from, get the next ident number, build the full ident, create the
        /// item and its packaging, then Save. An unusable generation field returns the request with
        /// error flags instead of creating anything.
        /// </summary>
        [HttpPost]
        [Route("Create")]
        public ActionResult<PaSetItem> Create(PaSetItem paSetItem)
        {
            try
            {
                // Stays empty when the request names neither a generation field nor a constant,
                // and is then passed to GetIdentNo and GenerateFullId as it is.
                var genNoValue = string.Empty; // Value for generating
                var mapped = _mapper.Map<THeSetItem>(paSetItem);
                // Unlike Update, there is no else branch: a nonzero VAT in the request keeps
                // whatever value the mapper gave the entity.
                if (paSetItem.VAT == 0 && !string.IsNullOrEmpty(paSetItem.VATGroup))
                {
                    var tax = _taxManager.GetById(paSetItem.VATGroup);
                    mapped.AnVat = tax?.AnVat ?? 0;
                }

                if (paSetItem.VATReceive == 0 && !string.IsNullOrEmpty(paSetItem.VATGroupTR))
                {
                    var taxPriem = _taxManager.GetById(paSetItem.VATGroupTR);
                    mapped.AnVatreceive = taxPriem?.AnVat ?? 0;
                }

                // Checks whether GenerItemNoField names a property of THeSetItem.
                var propExists = IdentHelper.HasProperty(typeof(THeSetItem), paSetItem.GenerItemNoField);

                // A field is named but THeSetItem has no such property. The request comes back
                // with ErrorGeneratingId and ErrorGeneratingProperty set and HTTP 200, and no item
                // is created.
                if (!propExists && !string.IsNullOrEmpty(paSetItem.GenerItemNoField))
                {
                    // if property doesn't exist, prevent record creation
                    paSetItem.ErrorGeneratingId = true;
                    paSetItem.ErrorGeneratingProperty = true;
                    return paSetItem;
                }

                // Resolves the property name that GenerItemNoField refers to on THeSetItem, used
                // for the reflection read below.
                var propName = IdentHelper.GetPropertyName(typeof(THeSetItem), paSetItem.GenerItemNoField);

                // The field takes precedence over the constant. When both are given, the entity's
                // field value is used and GenerItemNoConst is ignored.
                if (!string.IsNullOrEmpty(paSetItem.GenerItemNoField) && !string.IsNullOrEmpty(propName))
                {
                    // Reads the chosen property from the mapped entity by reflection, so the value
                    // comes from the request after mapping. An empty or null value is reported as
                    // ErrorGeneratingValue and nothing is created.
                    genNoValue = mapped.GetType().GetProperty(propName).GetValue(mapped)?.ToString();
                    if (string.IsNullOrEmpty(genNoValue))
                    {
                        paSetItem.ErrorGeneratingId = true;
                        paSetItem.ErrorGeneratingValue = true;
                        return paSetItem;
                    }
                }
                else if (!string.IsNullOrEmpty(paSetItem.GenerItemNoConst))
                {
                    genNoValue = paSetItem.GenerItemNoConst;
                }

                // Asks for the next ident number for tHE_SetItem, using the generation value as
                // the constant.
                var identNo = _settingsComConfigurationManager.GetIdentNo(new GetIdentNo
                {
                    Table = "tHE_SetItem",
                    ConstIn = genNoValue,
                    TableField = string.Empty
                });

                // When no number comes back, AcIdent keeps the value mapped from the request.
                if (!string.IsNullOrEmpty(identNo))
                {
                    // GenerateFullId combines the number with the generation value, the field name
                    // and the field length to form the item's ident.
                    mapped.AcIdent = IdentHelper.GenerateFullId(identNo, genNoValue, paSetItem.GenerItemNoField, paSetItem.GenerItemNoFieldLen);
                }

                var item = _setItemManager.Create(mapped);

                // Packaging uses paSetItem.Ident, which is set to the item's AcIdent, including a
                // generated one.
                paSetItem.Ident = mapped.AcIdent;
                CreateOrUpdatePackaging(paSetItem);

                // Commits the new item and any packaging rows in one Save.
                _unitOfWork.Save();

                // The response comes from the entity returned by Create, through the same two-step
                // mapping used elsewhere.
                var mappedInt = _mapper.Map<PaSetItemInt>(item);
                var res = _mapper.Map<PaSetItem>(mappedInt);

                return res;
            }
            catch (Exception e)
            {
                return BadRequest(e.Message);
            }
        }

        [HttpPost]
        [Route("Remove")]
        public ActionResult<DeleteResponse> Remove(GetByIdRequest model)
        {
            // The response always comes back as 200; success or failure is carried in IsDeleted
            // and Error.
            var result = new DeleteResponse();

            try
            {
                // The manager reports whether a row was deleted.
                var deleted = _setItemManager.Delete(model.Id);
                result.IsDeleted = deleted;
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "Remove",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = ex.Message,
                    Request = model.Id,
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });
                // Uses the inner exception's message when one exists, otherwise the outer message.
                result.Error = ex.InnerException?.Message ?? ex.Message;
                result.IsDeleted = false;
            }

            return result;
        }

        /// <summary>
        /// Splits the uploaded products into three lists without writing anything. Products flagged
        /// HasErrors go to InvalidProducts, and each other product goes to ProductsToUpdate or
        /// ProductsToInsert depending on whether its AcIdent already exists. Example: one flagged
        /// product, one with an existing ident and one new ident give one entry in each list.
        /// </summary>
        [HttpPost]
        [Route("SortImportedProducts")]
        public ProductsImportSortedData SortImportedProducts(ProductImportData importedProducts)
        {
            var products = importedProducts.Products;
            var res = new ProductsImportSortedData
            {
                InvalidProducts = new List<ImportProduct>(),
                ProductsToInsert = new List<ImportProduct>(),
                ProductsToUpdate = new List<ImportProduct>(),
                Errors = new List<string>()
            };
            // A null product list throws inside the loop and ends in the catch block below.
            try
            {
                //Sort prdoducts
                foreach (var product in products)
                {
                    if (product.HasErrors)
                    {
                        // Invalid products are mapped to ImportProduct; valid ones are added to
                        // their list as received.
                        res.InvalidProducts.Add(_mapper.Map<ImportProduct>(product));
                        continue;
                    }

                    // Runs one existence query per valid product, so the number of database round
                    // trips grows with the size of the upload.
                    bool itemExists = _setItemManager.Get().Any(i => i.AcIdent == product.AcIdent);
                    if (itemExists)
                    {
                        res.ProductsToUpdate.Add(product);
                    }
                    else
                    {
                        res.ProductsToInsert.Add(product);
                    }
                }

                // any error in errors list returns false
                if (res.Errors.Any())
                {
                    //do not allow processing, return invalid tax error
                    return new ProductsImportSortedData
                    {
                        ProcessingSuccess = false,
                        Errors = res.Errors
                    };
                }
                // Success is set only after every product has been sorted.
                res.ProcessingSuccess = true;
                return res;
            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "SortImportedProducts",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(importedProducts),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });
                // On failure the partly filled lists come back with ErrorMessage set, and
                // ProcessingSuccess keeps its default value.
                res.ErrorMessage = e.Message;

                return res;
            }
        }

        /// <summary>
        /// Creates or updates one item per product, deriving the VAT rates and the sale price
        /// first. The single Save at the end is the only commit in this method, so an exception
        /// from any product skips it and the call returns failure.
        /// </summary>
        [HttpPost]
        [Route("ImportProducts")]
        public ProductsImportSortedData ImportProducts(ProductImportData products)
        {
            try
            {
                products.Products.ForEach(product =>
                {
                    // Looks the product up by AcIdent; SingleOrDefault throws if two items share
                    // that ident, which fails the whole import.
                    var itemExists = _setItemManager.Get().SingleOrDefault(i => i.AcIdent == product.AcIdent);
                    var taxSettings = _taxManager.GetById(product.AcVatcode);
                    // An unknown VAT code gives a rate of 0.
                    product.AnVat = taxSettings != null ? taxSettings.AnVat : 0;

                    // Find tax for prodec/service receive
                    if (!string.IsNullOrEmpty(product.AcVatcodeReceive))
                    {
                        var taxSettingReceiveSetting = _taxManager.GetById(product.AcVatcodeReceive);
                        product.AnVatreceive = taxSettingReceiveSetting != null ? taxSettingReceiveSetting.AnVat : 0;
                    }
                    else
                    {
                        // With no receiving code, the sales code and rate are copied. Example:
                        // AcVatcode "A" with rate 22 and an empty receiving code give receiving
                        // code "A" and rate 22.
                        product.AcVatcodeReceive = product.AcVatcode;
                        product.AnVatreceive = product.AnVat;
                    }

                    // Computed after the VAT lookup so that GetItemPrice receives the final rate;
                    // price type "SP" is passed as given.
                    product.AnSalePrice = _setItemManager.GetItemPrice(new GetItemPriceRequest
                    {
                        CustTarif = product.AcCustTariff,
                        Ident = product.AcIdent,
                        RetailPrice = (decimal)product.AnRtprice,
                        SalePrice = product.AnSalePrice,
                        Type = "SP",
                        VAT = product.AnVat
                    });

                    if (itemExists == null)
                    {
                        // A new ident creates a new item mapped from the product.
                        _setItemManager.Create(_mapper.Map<THeSetItem>(product));
                    }
                    else
                    {
                        // Map(product, itemExists) copies the product's values onto the loaded
                        // entity, which is then passed to Update with the user's id.
                        _setItemManager.Update(_mapper.Map(product, itemExists), UserClaimsHelper.Id(User));
                    }
                });

                _unitOfWork.Save();
                return new ProductsImportSortedData { ProcessingSuccess = true };
            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "ImportProducts",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(products),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });
                return new ProductsImportSortedData
                {
                    ProcessingSuccess = false,
                    ErrorMessage = e.Message
                };
            }

        }

        /// <summary>
        /// Does nothing unless IsArso is set. Otherwise it loads the item's packaging rows once and
        /// handles each of six materials separately; a material whose weight is null is left as it
        /// is. The string passed for each material is the AcPacking value stored on its row.
        /// </summary>
        private void CreateOrUpdatePackaging(PaSetItem paSetItem)
        {
            if (paSetItem.IsArso)
            {
                // Returned as a query, so each Any or Single in UpdatePackagingType runs its own
                // database query against it.
                var packaging = _assPackManager.GetById(paSetItem.Ident);
                //Update packaging by type or create packaging if it doesn't exist
                #region PackagingLogic

                if (paSetItem.MetalWeight.HasValue)
                {
                    UpdatePackagingType("Metal", paSetItem.MetalWeight.Value, packaging, paSetItem);
                }

                if (paSetItem.WoodWeight.HasValue)
                {
                    UpdatePackagingType("Les", paSetItem.WoodWeight.Value, packaging, paSetItem);
                }
                if (paSetItem.GlassWeight.HasValue)
                {
                    UpdatePackagingType("Steklo", paSetItem.GlassWeight.Value, packaging, paSetItem);
                }
                if (paSetItem.PlasticWeight.HasValue)
                {
                    UpdatePackagingType("Plastika", paSetItem.PlasticWeight.Value, packaging, paSetItem);
                }
                if (paSetItem.CardboardWeight.HasValue)
                {
                    UpdatePackagingType("Karton", paSetItem.CardboardWeight.Value, packaging, paSetItem);
                }
                if (paSetItem.OtherWeight.HasValue)
                {
                    UpdatePackagingType("Drugo", paSetItem.OtherWeight.Value, packaging, paSetItem);
                }

                #endregion
            }

        }

        /// <summary>
        /// Decides per material type. A row exists and weight &gt; 0: its quantity is updated. A
        /// row exists and weight is 0: the row is removed. No row and weight &gt; 0: a row is
        /// created. No row and weight 0, or any negative weight: nothing happens. Example: an
        /// existing "Metal" row at 1.5 with a new weight of 0 is removed.
        /// </summary>
        private void UpdatePackagingType(string packagingType, decimal weight, IQueryable<THeSetAssPack> packaging, PaSetItem paSetItem)
        {
            //Type exists in packaging db set
            if (packaging.Any(x => x.AcPacking == packagingType) && weight > 0)
            {
                // Single throws if two rows share this type for the item.
                var oldOne = packaging.Single(x => x.AcPacking == packagingType);
                oldOne.AnQty = weight;
                _assPackManager.Update(oldOne, UserClaimsHelper.Id(User));
            }
            else if (packaging.Any(x => x.AcPacking == packagingType) && weight == 0)
            {
                // Removal goes by the item ident and the type, not by the row loaded above.
                _assPackManager.Remove(paSetItem.Ident, packagingType);
            }
            //Type doesn't exists create packaging type
            else if (!packaging.Any(x => x.AcPacking == packagingType) && weight > 0)
            {
                // The new row takes the item's ident, so Create must have set paSetItem.Ident
                // beforehand.
                var assPack = new THeSetAssPack
                {
                    AcIdent = paSetItem.Ident,
                    AnQty = weight,
                    AcPacking = packagingType
                };
                _assPackManager.Create(assPack);
            }
        }

        [HttpPost]
        [Route("Stock")]
        public ActionResult<PagedResult<PaMovePrtActStockPrt>> Stock(StockRequest data)
        {
            // The manager builds the stock query for the current user's id.
            var stockItems = _setItemManager.Stock(data, UserClaimsHelper.Id(User));
            // TotalItems counts the whole query before paging; a null TakeAll counts as false and
            // is passed to Paginate.
            return new PagedResult<PaMovePrtActStockPrt>
            {
                TotalItems = stockItems.Count(),
                Items = _mapper.ProjectTo<PaMovePrtActStockPrt>(stockItems.Paginate(data, data.TakeAll ?? false))
            };
        }

        [HttpPost]
        [Route("StockCard")]
        public ActionResult<PagedResult<PaMoveStorJournalPrt>> StockCard(StockRequest data)
        {
            // Same shape as Stock, but the manager is not given the user's id.
            var stockCardItems = _setItemManager.StockCard(data);
            return new PagedResult<PaMoveStorJournalPrt>
            {
                TotalItems = stockCardItems.Count(),
                Items = _mapper.ProjectTo<PaMoveStorJournalPrt>(stockCardItems.Paginate(data, data.TakeAll ?? false))
            };
        }

        [HttpPost]
        [Route("StockSerialNumbers")]
        public ActionResult<PagedResult<PaStockSerialNumbers>> StockSerialNumbers(StockRequest data)
        {
            // Same counting and paging as Stock, applied to serial-number stock.
            var stockSerialNumbers = _setItemManager.StockSerialNumbers(data);
            return new PagedResult<PaStockSerialNumbers>
            {
                TotalItems = stockSerialNumbers.Count(),
                Items = _mapper.ProjectTo<PaStockSerialNumbers>(stockSerialNumbers.Paginate(data, data.TakeAll ?? false))
            };
        }

        /// <summary>
        /// Builds the filter template for the printout, saves it as a temporary user template,
        /// requests a PDF by the template's name, and then deletes the template. Errors are logged
        /// and the method returns null, which ASP.NET Core sends as 204 No Content.
        /// </summary>
        [HttpPost]
        [Route("StockCardPrint")]
        public async Task<PrintingErrorResponse> StockCardPrint(StockCardPrintModel data)
        {
            try
            {
                // Loads the named XML template; each ChangeXML call below sets one property of one
                // named control in it.
                var doc = XmlHelper.GetXml("StockCardTemplate");
                // The report key is sent both here, prefixed with "RPT_", and below as ReportKey
                // in the print request.
                doc = XmlHelper.ChangeXML(doc, "fVrsta", "GetReport", "RPT_" + data.ReportType);
                // Comma lists from the client are stored with semicolons, so "A,B" becomes "A;B";
                // a null list becomes an empty string.
                doc = XmlHelper.ChangeXML(doc, "fVrstaMS", "GetWhereComa", (data.ItemTypes != null ? data.ItemTypes.Replace(",", ";") : string.Empty));
                doc = XmlHelper.ChangeXML(doc, "fWarehouse", "GetWhereComa", (data.Warehouses != null ? data.Warehouses.Replace(",", ";") : string.Empty));
                doc = XmlHelper.ChangeXML(doc, "fDocType", "GetWhereComa", (data.DocTypes != null ? data.DocTypes.Replace(",", ";") : string.Empty));
                doc = XmlHelper.ChangeXML(doc, "fIdent", "Text", data.Ident ?? string.Empty);
                doc = XmlHelper.ChangeXML(doc, "fSubject", "Text", data.Buyer ?? string.Empty);
                // Dates are written as two-digit day and month plus the year, with dot-and-space
                // separators; a missing date is written as "0".
                doc = XmlHelper.ChangeXML(doc, "fDatumOD", "EditValue", data.DateFrom.HasValue ? data.DateFrom.Value.ToString("dd. MM. yyyy") : "0");
                doc = XmlHelper.ChangeXML(doc, "fDatumDO", "EditValue", data.DateTo.HasValue ? data.DateTo.Value.ToString("dd. MM. yyyy") : "0");
                doc = XmlHelper.ChangeXML(doc, "fPrimarySupplier", "Text", data.Supplier ?? string.Empty);
                doc = XmlHelper.ChangeXML(doc, "fStrN", "Text", data.CostDrv ?? string.Empty);
                doc = XmlHelper.ChangeXML(doc, "fEvidencno", "ItemIndex", data.IdentType != null ? data.IdentType : "0");
                doc = XmlHelper.ChangeXML(doc, "fActive", "ItemIndex", data.IdentStatus != null ? data.IdentStatus : "0");
                doc = XmlHelper.ChangeXML(doc, "fValuta", "Text", data.Currency != null ? data.Currency : string.Empty);
                doc = XmlHelper.ChangeXML(doc, "fKlasif", "Text", data.PrimaryClassif != null ? data.PrimaryClassif : string.Empty);
                doc = XmlHelper.ChangeXML(doc, "fKlasif2", "Text", data.SecondaryClassif != null ? data.SecondaryClassif : string.Empty);
                doc = XmlHelper.ChangeXML(doc, "fOddelek", "Text", data.Department != null ? data.Department : string.Empty);

                // A new GUID names the template, so that separate print requests do not overwrite
                // each other's templates; the same name is sent as FormTemplateName.
                var guid = Guid.NewGuid().ToString();
                // Stored as an active, private template of the current user, with the XML
                // declaration placed in front of the built document.
                var createTemplateModel = new TPaUserTemplate
                {
                    AcFormName = "PrometSkladKarton",
                    AcName = guid,
                    AnUserId = UserClaimsHelper.Id(User),
                    AcActive = "T",
                    AcPublicUse = "F",
                    AcDlDefault = "F",
                    AcDashBoard = "F",
                    AcGraph = "F",
                    AcValue = $"<?xml version=\"1.0\" encoding=\"UTF-8\"?>{doc}"
                };
                // Sets the current user's PDF export fonts parameter before printing.
                _tPaSysParamManager.SetPdfExportEmbeddedFonts(UserClaimsHelper.Id(User));
                _tPaUserTemplateManager.Create(createTemplateModel);

                // The template has to be committed before GetPrint, because the print request
                // passes only its name.
                _unitOfWork.Save();

                // Waits for the rendered result; WFApiData builds the caller's credentials from
                // the user's claims and the session cache.
                var printResult = await _wFApiPrintingClient.GetPrint(UserClaimsHelper.WFApiData(User, _sessionCache),
                    new PrintingRequest
                    {
                        FormClassName = "TPrometSkladKarton",
                        ReportKey = data.ReportType,
                        ExportExt = ".pdf",
                        FormTemplateName = guid
                    });

                // The temporary template is removed and that removal is committed once the print
                // result has come back.
                _tPaUserTemplateManager.Remove(createTemplateModel);
                _unitOfWork.Save();
                return printResult;
            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "StockCardPrint",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });
                // A failed print gives a null result rather than a printing error object.
                return null;
            }
        }

        /// <summary>
        /// Same template-and-print flow as StockCardPrint, with a price-type filter, the list of
        /// obsolete stock document types, and request and response log entries around the print
        /// call.
        /// </summary>
        [HttpPost]
        [Route("StockPrint")]
        public async Task<PrintingErrorResponse> StockPrint(StockPrintModel data)
        {
            try
            {
                var doc = XmlHelper.GetXml("StockTemplate");
                doc = XmlHelper.ChangeXML(doc, "fVrsta", "GetReport", "RPT_" + data.ReportType);
                doc = XmlHelper.ChangeXML(doc, "fVrstaMS", "GetWhereComa", (data.ItemTypes != null ? data.ItemTypes.Replace(",", ";") : string.Empty));
                doc = XmlHelper.ChangeXML(doc, "fWarehouse", "GetWhereComa", (data.Warehouses != null ? data.Warehouses.Replace(",", ";") : string.Empty));
                doc = XmlHelper.ChangeXML(doc, "fIdent", "Text", data.Ident ?? string.Empty);
                doc = XmlHelper.ChangeXML(doc, "fSubject", "Text", data.Buyer ?? string.Empty);
                // An empty or null PriceType is written as "0".
                doc = XmlHelper.ChangeXML(doc, "fCena", "ItemIndex", !string.IsNullOrEmpty(data.PriceType) ? data.PriceType : "0");
                doc = XmlHelper.ChangeXML(doc, "fDatum", "EditValue", data.DateFrom.HasValue ? data.DateFrom.Value.ToString("dd. MM. yyyy") : "0");

                // Collects the document types of the obsolete stock document types and joins them
                // with semicolons, so ["X","Y"] becomes "X;Y" and an empty list becomes an empty
                // string.
                var discardedStockDocTypes = _documentTypeManager.GetObsoleteStockDocumentTypes().Select(s => s.AcDocType).ToList();
                doc = XmlHelper.ChangeXML(doc, "fPoslDog", "GetWhereComa", (discardedStockDocTypes != null ? string.Join(";", discardedStockDocTypes) : string.Empty));

                var guid = Guid.NewGuid().ToString();
                var createTemplateModel = new TPaUserTemplate
                {
                    AcFormName = "PrometIzpisTrenZaloga",
                    AcName = guid,
                    AnUserId = UserClaimsHelper.Id(User),
                    AcActive = "T",
                    AcPublicUse = "F",
                    AcDlDefault = "F",
                    AcDashBoard = "F",
                    AcGraph = "F",
                    AcValue = $"<?xml version=\"1.0\" encoding=\"UTF-8\"?>{doc}"
                };
                _tPaSysParamManager.SetPdfExportEmbeddedFonts(UserClaimsHelper.Id(User));
                _tPaUserTemplateManager.Create(createTemplateModel);

                _unitOfWork.Save();
                // The request entry and the response entry share the GUID, which is also sent as
                // logGUID, so the two can be matched to the print call.
                _tPaLogManager.InsertLog(guid, $"Request sent (Printing TPrometIzpisTrenZaloga {data.ReportType})", "SeltatixRQ", string.Empty, UserClaimsHelper.Id(User), _appSettings.LogPaas);

                var printResult = await _wFApiPrintingClient.GetPrint(UserClaimsHelper.WFApiData(User, _sessionCache),
                    new PrintingRequest
                    {
                        FormClassName = "TPrometIzpisTrenZaloga",
                        ReportKey = data.ReportType,
                        ExportExt = ".pdf",
                        FormTemplateName = guid,
                        logGUID = guid
                    });

                _tPaLogManager.InsertLog(guid, $"Response received (Printing TPrometIzpisTrenZaloga {data.ReportType})", "SeltatixRS", string.Empty, UserClaimsHelper.Id(User), _appSettings.LogPaas);

                // Removal and its Save run after the response has been logged.
                _tPaUserTemplateManager.Remove(createTemplateModel);
                _unitOfWork.Save();

                return printResult;
            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "StockPrint",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });
                return null;
            }
        }

        /// <summary>
        /// Same template-and-print flow, with serial-number status checkboxes built from
        /// EnterSerialNumber.
        /// </summary>
        [HttpPost]
        [Route("SerialNumbersPrint")]
        public async Task<PrintingErrorResponse> SerialNumbersPrint(StockPrintModel data)
        {
            try
            {
                // Splits on commas without trimming, so "S, K" yields " K", which matches no
                // status letter.
                var enteredSerialNumber = !string.IsNullOrEmpty(data.EnterSerialNumber) ? data.EnterSerialNumber.Split(",").ToList() : new List<string>();
                var doc = XmlHelper.GetXml("SerialNumbersTemplate");
                doc = XmlHelper.ChangeXML(doc, "fVrsta", "GetReport", "RPT_" + data.ReportType);
                doc = XmlHelper.ChangeXML(doc, "fSetOfItem", "GetWhereComa", (data.ItemTypes != null ? data.ItemTypes.Replace(",", ";") : string.Empty));
                doc = XmlHelper.ChangeXML(doc, "fWarehouse", "GetWhereComa", (data.Warehouses != null ? data.Warehouses.Replace(",", ";") : string.Empty));
                doc = XmlHelper.ChangeXML(doc, "fIdent", "Text", data.Ident ?? string.Empty);
                doc = XmlHelper.ChangeXML(doc, "fDatum", "EditValue", data.DateFrom.HasValue ? data.DateFrom.Value.ToString("dd. MM. yyyy") : "0");

                doc = XmlHelper.ChangeXML(doc, "fSerialNo", "Text", data.SerialNumber ?? string.Empty);

                // Each status is written as a pair: Checked "-1" with State "1" when on, and "0"
                // with "0" when off. "N" is on only when it is listed. "S", "K", "P", "E" and "O"
                // are on when listed or when the list is empty. Example: "S,K" turns on S and K
                // only, and an empty value turns on everything except N.
                doc = XmlHelper.ChangeXML(doc, "fSerialNoN", "Checked", enteredSerialNumber.Any(a => a == "N") ? "-1" : "0");
                doc = XmlHelper.ChangeXML(doc, "fSerialNoN", "State", enteredSerialNumber.Any(a => a == "N") ? "1" : "0");
                doc = XmlHelper.ChangeXML(doc, "fSerialNoS", "Checked", enteredSerialNumber.Any(a => a == "S") || enteredSerialNumber.Count() == 0 ? "-1" : "0");
                doc = XmlHelper.ChangeXML(doc, "fSerialNoS", "State", enteredSerialNumber.Any(a => a == "S") || enteredSerialNumber.Count() == 0 ? "1" : "0");
                doc = XmlHelper.ChangeXML(doc, "fSerialNoK", "Checked", enteredSerialNumber.Any(a => a == "K") || enteredSerialNumber.Count() == 0 ? "-1" : "0");
                doc = XmlHelper.ChangeXML(doc, "fSerialNoK", "State", enteredSerialNumber.Any(a => a == "K") || enteredSerialNumber.Count() == 0 ? "1" : "0");
                doc = XmlHelper.ChangeXML(doc, "fSerialNoP", "Checked", enteredSerialNumber.Any(a => a == "P") || enteredSerialNumber.Count() == 0 ? "-1" : "0");
                doc = XmlHelper.ChangeXML(doc, "fSerialNoP", "State", enteredSerialNumber.Any(a => a == "P") || enteredSerialNumber.Count() == 0 ? "1" : "0");
                doc = XmlHelper.ChangeXML(doc, "fSerialNoE", "Checked", enteredSerialNumber.Any(a => a == "E") || enteredSerialNumber.Count() == 0 ? "-1" : "0");
                doc = XmlHelper.ChangeXML(doc, "fSerialNoE", "State", enteredSerialNumber.Any(a => a == "E") || enteredSerialNumber.Count() == 0 ? "1" : "0");
                doc = XmlHelper.ChangeXML(doc, "fSerialNoO", "Checked", enteredSerialNumber.Any(a => a == "O") || enteredSerialNumber.Count() == 0 ? "-1" : "0");
                doc = XmlHelper.ChangeXML(doc, "fSerialNoO", "State", enteredSerialNumber.Any(a => a == "O") || enteredSerialNumber.Count() == 0 ? "1" : "0");

                // A new GUID names the temporary template and links the two log entries, as in
                // StockPrint.
                var guid = Guid.NewGuid().ToString();
                var createTemplateModel = new TPaUserTemplate
                {
                    AcFormName = "PrometSerialNo",
                    AcName = guid,
                    AnUserId = UserClaimsHelper.Id(User),
                    AcActive = "T",
                    AcPublicUse = "F",
                    AcDlDefault = "F",
                    AcDashBoard = "F",
                    AcGraph = "F",
                    AcValue = $"<?xml version=\"1.0\" encoding=\"UTF-8\"?>{doc}"
                };
                _tPaSysParamManager.SetPdfExportEmbeddedFonts(UserClaimsHelper.Id(User));
                _tPaUserTemplateManager.Create(createTemplateModel);

                _unitOfWork.Save();

                // Logged before GetPrint so a request that fails still leaves its request entry.
                _tPaLogManager.InsertLog(guid, $"Request sent (Printing TPrometSerialNo {data.ReportType})", "SeltatixRQ", string.Empty, UserClaimsHelper.Id(User), _appSettings.LogPaas);
                
                var printResult = await _wFApiPrintingClient.GetPrint(UserClaimsHelper.WFApiData(User, _sessionCache),
                    new PrintingRequest
                    {
                        FormClassName = "TPrometSerialNo",
                        ReportKey = data.ReportType,
                        ExportExt = ".pdf",
                        FormTemplateName = guid,
                        logGUID = guid
                    });

                _tPaLogManager.InsertLog(guid, $"Response received (Printing TPrometSerialNo {data.ReportType})", "SeltatixRS", string.Empty, UserClaimsHelper.Id(User), _appSettings.LogPaas);

                // Removal and its Save run only after the print result and the response entry.
                _tPaUserTemplateManager.Remove(createTemplateModel);
                _unitOfWork.Save();
                return printResult;
            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "SerialNumbersPrint",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });
                return null;
            }
        }

        [HttpGet]
        [Route("GetItemPrice")]
        public ActionResult<decimal> GetItemPrice([FromQuery] GetItemPriceRequest data)
        {
            // GetItemPriceRequest is bound from the query string and passed straight to the
            // manager.
            return _setItemManager.GetItemPrice(data);
        }

        /// <summary>
        /// Resolves external codes exactly as GetFiltered does, but then searches with only Search
        /// and Warehouse and does not run ItemsLogic. In mode "I" the emptiness test still uses
        /// GetFiltered, not the inventory query.
        /// </summary>
        [HttpGet]
        [Route("GetFilteredInventoryItems")]
        public ActionResult<IEnumerable<PaSetItem>> GetFilteredInventoryItems([FromQuery] IdentSearch model)
        {
            IQueryable<THeSetItem> items;
            if (!string.IsNullOrEmpty(model.GetByCode) && model.GetByCode != "N")
            {
                var exCode = _tHeSetItemExtItemSubjManager.GetByCode(model.Search);
                if (exCode != null)
                {
                    if (model.GetByCode == "K" || (model.GetByCode == "P" && model.Subject == exCode.AcSubject))
                    {
                        model.Search = exCode.AcIdent;
                    }
                    else if (model.GetByCode == "I")
                    {
                        var item = _setItemManager.GetFiltered(model.Search ?? string.Empty, model.Warehouse, UserClaimsHelper.Localization(User), model.IsAdvPayFisc, model.LimitToSubjectId, model.SpecPayment, model.GetByCode).ToList();
                        if (item == null || item.Count == 0)
                        {
                            model.Search = exCode.AcIdent;
                        }
                    }
                }
            }
            // The other search fields, including GetByCode, are not passed to this query.
            items = _setItemManager.GetFilteredInventoryItems(model.Search ?? string.Empty, model.Warehouse);
            if (items != null)
            {
                // AsNoTracking stops the loaded entities from being tracked by the context, since
                // they are only read and mapped.
                var storages = _mapper.Map<List<PaSetItemInt>>(items.AsNoTracking());
                var itemsPS4 = _mapper.Map<List<PaSetItem>>(storages);

                return itemsPS4;
            }
            return NotFound();
        }

        [HttpGet]
        [Route("GetByIdentOrCode")]
        public ActionResult<PaSetItem> GetByIdentOrCode([FromQuery] IdentSearch model)
        {
            // A null result from the manager maps to null here, and returning null gives 204
            // rather than 404.
            var item = _mapper.Map<PaSetItemInt>(_setItemManager.GetByIdentOrCode(model.Search, model.Warehouse));

            if (item != null)
            {
                return _mapper.Map<PaSetItem>(item);
            }
            return null;
        }

        [HttpGet]
        [Route("GetFilteredIncludeSerial")]
        public ActionResult<IEnumerable<PaSetItem>> GetFilteredIncludeSerial([FromQuery] IdentSearch model)
        {
            // Always passes true for IsAdvPayFisc and null for SpecPayment and GetByCode, so no
            // external-code resolution takes place; the projection is done by ProjectTo before
            // mapping.
            var items = _mapper.ProjectTo<PaSetItemInt>(_setItemManager.GetFiltered(model.Search ?? string.Empty, model.Warehouse, UserClaimsHelper.Localization(User), true, model.LimitToSubjectId, null, null));
            if (items != null)
            {
                return _mapper.Map<List<PaSetItem>>(items.AsNoTracking());
            }
            return NotFound();
        }

        [HttpGet]
        [Route("GetSetItemSntList")]
        public ActionResult<IEnumerable<SetItemSnt>> GetSetItemSntList()
        {
            // Returns every row from the manager, mapped to SetItemSnt.
            var items = _tHeSetItemSntManager.Get();
            if (items != null)
            {
                return _mapper.Map<List<SetItemSnt>>(items);
            }
            return NotFound();
        }

        [HttpPost]
        [Route("Next")]
        public string GetNext([FromBody] AcKeyRequestModel request)
        {
            // GetNeighbour is given false here and true in GetPrev to choose the direction from
            // AcKey.
            return _setItemManager.GetNeighbour(request.AcKey, false);
        }

        [HttpPost]
        [Route("Prev")]
        public string GetPrev([FromBody] AcKeyRequestModel request)
        {
            return _setItemManager.GetNeighbour(request.AcKey, true);
        }

        [HttpPost]
        [Route("SerialNo")]
        public ActionResult<PagedResult<ProductSerialNoFree>> GetSerialNo([FromBody] SetItemIdentRequest request)
        {
            // Filtering, sorting and response mapping happen before ToList, so the whole filtered
            // set is loaded into memory.
            var products = _vHeSerialNoFreeManager.GetSerialNoFree(request.Ident)
                                                  .Filter(request)
                                                  .Sort(request)
                                                  .ToResponseModels()
                                                  .ToList();

            // The count and the page are both taken from the in-memory list, so TotalItems is the
            // filtered total and Items is one page of it.
            return new PagedResult<ProductSerialNoFree>
            {
                TotalItems = products.Count,
                Items = products.AsQueryable().Paginate(request).ToList()
            };
        }

        [HttpPost]
        [Route("StockRecalc")]
        public ActionResult<List<StockRecalcResponse>> StockRecalc([FromBody] StockRecalcRequest data)
        {
            try
            {
                // The recalculation runs under the current user's id; any error is logged and null
                // is returned.
                List<StockRecalcResponse> model = _setItemManager.StockRecalc(data, UserClaimsHelper.Id(User));

                return model;
            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "StockRecalc",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });
                return null;
            }
        }

        /// <summary>
        /// Updates the serial-number settings of one item. Any exception, including Single finding
        /// no item with this Id, is logged and returned as 404.
        /// </summary>
        [HttpPost]
        [Route("SaveSerialNumberData")]
        public ActionResult SaveSerialNumberData(SetItemSerialNumbersData data)
        {
            try
            {
                // Save changed values
                var itemsQuery = _setItemManager.Get().Single(i => i.AcIdent == data.Id);
                itemsQuery.AcColumn = data.Column ?? string.Empty;
                itemsQuery.AcSerialNo = data.SerialNo ?? string.Empty;
                itemsQuery.AcSerialnoDueType = data.SerialnoDueType ?? string.Empty;
                // BooleanToFlag converts DateDue into the flag value the column stores.
                itemsQuery.AcDateDue = data.DateDue.BooleanToFlag();
                // A missing MonthDue is stored as 0.
                itemsQuery.AnMonthDue = data.MonthDue.HasValue ? data.MonthDue : 0;
                // The loaded entity is mapped to a THeSetItem before it is handed to Update.
                var response = _setItemManager.Update(_mapper.Map<THeSetItem>(itemsQuery), UserClaimsHelper.Id(User));
                _unitOfWork.Save();
                return Ok();
            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "SetItem.SaveSerialNumberData",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });
                return NotFound();
            }
        }

        [HttpPost]
        [Route("HasStock")]
        public ActionResult<bool> HasStock(GetByIdRequest model)
        {
            // Returns the manager's answer for the given ident directly.
            return _setItemManager.SetItemHasStock(model.Id);
        }

        [HttpPost]
        [Route("SerialNoStatusRecalc")]
        public ActionResult SerialNoStatusRecalc(GetByIdRequest model)
        {
            try
            {
                // The manager recalculates serial-number status for the item under the current
                // user's id; errors are logged and returned as 404.
                _setItemManager.SerialNoStatusRecalc(model.Id, UserClaimsHelper.Id(User));

                return Ok();
            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "SetItem.SerialNoStatusRecalc",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(model),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });
                return NotFound();
            }

        }

        /// <summary>
        /// Returns an item's per-warehouse price rows, each completed with its mark label price
        /// from a second lookup by ident and warehouse. An empty result or an error gives 404.
        /// </summary>
        [HttpPost]
        [Route("GetSetItemPriceForWrh")]
        public ActionResult<List<PaSetItemPriceForWrh>> GetSetItemPriceForWrh(GetByIdRequest model)
        {
            try
            {
                var itemPriceForWrh = _setItemPriceForWrhManager.GetByIdent(model.Id)?.ToList();
                // The ?. and the null check cover a null result from GetByIdent; an empty list
                // also leads to NotFound.
                if (itemPriceForWrh != null && itemPriceForWrh.Count() > 0)
                {
                    var mapped = _mapper.Map<List<PaSetItemPriceForWrh>>(itemPriceForWrh);
                    foreach (var item in mapped)
                    {
                        // One extra lookup per row; when it finds nothing, MarkLabelPrice keeps
                        // its mapped value.
                        var itemMarkPriceForWarehouse = _setItemPriceForWrhManager.GetViewDataByIdentAndWarehouse(item.Ident, item.Warehouse);
                        if (itemMarkPriceForWarehouse != null)
                        {
                            item.MarkLabelPrice = itemMarkPriceForWarehouse.AnMarkLabelPrice;
                        }
                    }
                    return mapped;
                }
                else
                {
                    return NotFound();
                }
            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "SetItem.GetSetItemPriceForWrh",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(model),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });
                return NotFound();
            }
        }

        /// <summary>
        /// Same as GetSetItemPriceForWrh, but both an empty result and an error return an empty
        /// list instead of 404.
        /// </summary>
        [HttpPost]
        [Route("GetSetItemPriceForWrhV2")]
        public ActionResult<List<PaSetItemPriceForWrh>> GetSetItemPriceForWrhV2(GetByIdRequest model)
        {
            try
            {
                var itemPriceForWrh = _setItemPriceForWrhManager.GetByIdent(model.Id)?.ToList();
                if (itemPriceForWrh != null && itemPriceForWrh.Count > 0)
                {
                    var mapped = _mapper.Map<List<PaSetItemPriceForWrh>>(itemPriceForWrh);
                    foreach (var item in mapped)
                    {
                        var itemMarkPriceForWarehouse = _setItemPriceForWrhManager.GetViewDataByIdentAndWarehouse(item.Ident, item.Warehouse);
                        if (itemMarkPriceForWarehouse != null)
                        {
                            item.MarkLabelPrice = itemMarkPriceForWarehouse.AnMarkLabelPrice;
                        }
                    }
                    return mapped;
                }
                else
                {
                    return new List<PaSetItemPriceForWrh>();
                }
            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "SetItem.GetSetItemPriceForWrhV2",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(model),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });
                return new List<PaSetItemPriceForWrh>();
            }
        }

        /// <summary>
        /// Creates a row when AnQid is 0, otherwise updates the row with that id. In both cases it
        /// then sets the mark label price on the record found by ident and warehouse, and Saves
        /// again. Errors are logged and returned in Error with Success false.
        /// </summary>
        [HttpPost]
        [Route("SaveSetItemPriceForWrh")]
        public ItemCreateResponse SaveSetItemPriceForWrh(PaSetItemPriceForWrh model)
        {
            var response = new ItemCreateResponse();
            try
            {
                if (model.AnQid == 0)
                {
                    // Save runs before the id is read, so that a key assigned by the database is
                    // available in AnQid.
                    var newItemPriceForWrh = _setItemPriceForWrhManager.Create(_mapper.Map<THeSetItemPriceForWrh>(model));

                    _unitOfWork.Save();
                    response.Id = newItemPriceForWrh.AnQid.ToString();
                }
                else
                {
                    // The request's id is echoed back even when no row with that id is found, and
                    // Success is still set to true below.
                    response.Id = model.AnQid.ToString();
                    //update calculated sales item
                    var existingItemPriceForWrh = _setItemPriceForWrhManager.GetByAnQid(model.AnQid);
                    if (existingItemPriceForWrh != null)
                    {
                        // update values
                        existingItemPriceForWrh.AcWarehouse = model.Warehouse;
                        // Currency and Formula keep their stored values when the request leaves
                        // them null; every other field is overwritten, including the discount
                        // dates when they are null.
                        if (model.Currency != null)
                        {
                            existingItemPriceForWrh.AcCurrency = model.Currency;
                        }
                        existingItemPriceForWrh.AnBuyPrice = model.BuyPrice;
                        existingItemPriceForWrh.AnPrStPrice = model.PrStPrice;
                        existingItemPriceForWrh.AnPrStPriceP = model.PrStPriceP;
                        existingItemPriceForWrh.AnWsprice = model.Wsprice;
                        existingItemPriceForWrh.AnWspriceP = model.WspriceP;
                        existingItemPriceForWrh.AnWsprice2P = model.Wsprice2P;
                        existingItemPriceForWrh.AnWsprice2 = model.Wsprice2;
                        existingItemPriceForWrh.AnDiscount = model.Discount;
                        existingItemPriceForWrh.AdDiscountBegin = model.DiscountBegin;
                        existingItemPriceForWrh.AdDiscountEnd = model.DiscountEnd;
                        existingItemPriceForWrh.AnDiscountPrice = model.DiscountPrice;
                        existingItemPriceForWrh.AnDiscountPriceRt = model.DiscountPriceRt;
                        if (model.Formula != null)
                        {
                            existingItemPriceForWrh.AcFormula = model.Formula;
                        }
                        existingItemPriceForWrh.AnRtprice = model.Rtprice;
                        existingItemPriceForWrh.AnRtpriceP = model.RtpriceP;
                        existingItemPriceForWrh.AnSalePrice = model.SalePrice;
                        _setItemPriceForWrhManager.Update(existingItemPriceForWrh, UserClaimsHelper.Id(User));
                        _unitOfWork.Save();
                    }
                 }
                // update mark label price
                var itemMarkPriceForWarehouse = _setItemPriceForWrhManager.GetViewDataByIdentAndWarehouse(model.Ident, model.Warehouse);
                // When no record matches, the mark label price from the request is not stored
                // anywhere.
                if (itemMarkPriceForWarehouse != null)
                {
                    itemMarkPriceForWarehouse.AnMarkLabelPrice = model.MarkLabelPrice;
                }
                _unitOfWork.Save();
                response.Success = true;

                return response;
            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "SetItem.SetItemPriceForWrh",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(model),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });
                response.Error = e.Message;
                response.Success = false;
                return response;
            }
        }

        [HttpGet]
        [Route("DeleteSeparSaleCalc/{id}")]
        public ActionResult<DeleteResponse> DeleteSeparSaleCalc(int id)
        {
            var result = new DeleteResponse();

            try
            {
                // Deletes the per-warehouse price row with this id; failures are reported through
                // IsDeleted and Error in the same way as Remove.
                var deleted = _setItemPriceForWrhManager.Delete(id);
                result.IsDeleted = deleted;
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "Remove",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = ex.Message,
                    Request = id.ToString(),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });
                result.Error = ex.InnerException?.Message ?? ex.Message;
                result.IsDeleted = false;
            }

            return result;
        }

        [HttpPost]
        [Route("SetItemGetPriceEx")]
        public ActionResult<SetItemPriceEx> SetItemGetPriceEx(SetItemPriceEx model)
        {
            try
            {
                // Passes the model to the manager and returns its result; errors are logged and
                // returned as 404.
                var response = _setItemManager.SetItemGetPriceEx(model);
                return response;
            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "SetItem.SetItemGetPriceEx",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(model),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });
                return NotFound();
            }
        }

        [HttpPost]
        [Route("GetContrPriceEx")]
        public ActionResult<SetItemPriceEx> GetContrPriceEx(SetItemPriceEx model)
        {
            try
            {
                // Same pass-through and error handling as SetItemGetPriceEx, using the
                // contract-price call.
                var response = _setItemManager.GetContrPriceEx(model);
                return response;
            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "SetItem.GetContrPriceEx",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(model),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });
                return NotFound();
            }
        }

        /// <summary>
        /// Updates only the series quantity, waste quantity, unit, production document type, order
        /// transfer setting and optimal quantity. An unknown ident makes Single throw, which gives
        /// a 400 carrying the message.
        /// </summary>
        [HttpPost]
        [Route("UpdatePartListData")]
        public ActionResult UpdatePartListData(PaSetItem paSetItem)
        {
            try
            {
                var oldOne = _setItemManager.Get().Single(i => i.AcIdent == paSetItem.Ident);
                oldOne.AnQtySeries = paSetItem.QtySeries;
                oldOne.AnWasteQty = paSetItem.WasteQty;
                oldOne.AcUm = paSetItem.Unit;
                oldOne.AcDocTypeProd = paSetItem.DocTypeProd;
                oldOne.AcOrderTransInMf = paSetItem.OrderTransInMF;
                oldOne.AnPrStOptimalQty = paSetItem.PrStOptimalQty;
                var updated = _setItemManager.Update(oldOne, UserClaimsHelper.Id(User));

                _unitOfWork.Save();

                return Ok();
            }
            catch (Exception e)
            {
                return BadRequest(e.Message);
            }
        }

        [HttpPost]
        [Route("GetSetItemsByItemTypes")]
        public IEnumerable<SetIdentLookup> GetSetItemsByItemTypes(List<string> setItemTypes)
        {
            // Contains on the list becomes an IN filter on the item type; an empty list matches no
            // items. The query runs only when the response is serialized.
            var query = _setItemManager.Get().Where(x => setItemTypes.Contains(x.TypeNavigation.AcType))
                .ProjectTo<SetIdentLookup>(_mapper.ConfigurationProvider);
            return query;
        }

        /// <summary>
        /// Adjusts mapped items in place in three steps: loads goods and service tax settings for
        /// the subject type, overrides prices and discounts from warehouse price rows for certain
        /// price types, then sets contract prices and VAT codes item by item. The same list is
        /// returned.
        /// </summary>
        private List<PaSetItem> ItemsLogic(List<PaSetItem> items, IdentSearch model)
        {
            THeSetTax taxSettingGoods = null;
            THeSetTax taxSettingService = null;
            if (!string.IsNullOrEmpty(model.SubjectType))
            {
                // Sale type "P" looks up way of sale "I" and any other value looks up "R"; only
                // the first matching row's goods and service tax codes are used.
                var settings = _setParamTaxManager.GetByTypeAndWayOfSale(model.SaleType == "P" ? "I" : "R", model.SubjectType)
                                .Select(x => new { x.AcTaxTypeGoods, x.AcTaxTypeService })
                                .FirstOrDefault();
                if (settings != null)
                {
                    taxSettingGoods = _taxManager.GetById(settings.AcTaxTypeGoods);
                    taxSettingService = _taxManager.GetById(settings.AcTaxTypeService);
                }

            }
            if (!string.IsNullOrEmpty(model.Warehouse))
            {
                // Warehouse price rows override prices only for price types P, AR, M, D, OB and
                // OS; any other type keeps the mapped prices.
                if (model.PriceType == "P" || model.PriceType == "AR"
                   || model.PriceType == "M" || model.PriceType == "D"
                   || model.PriceType == "OB" || model.PriceType == "OS")
                {
                    // Rows are fetched by model.Search and the warehouse and then matched to items
                    // by ident; rows with no matching item are skipped.
                    var separCalcList = _setItemPriceForWrhManager.GetFilteredByIdentAndWarehouse(model.Search, model.Warehouse).ToList();
                    if (separCalcList != null && separCalcList.Count() > 0)
                    {
                        separCalcList.ForEach(separCalcItem =>
                        {
                            var item = items.FirstOrDefault(f => f.Ident == separCalcItem.AcIdent);
                            if (item != null)
                            {
                                item.WSPrice = Convert.ToDecimal(separCalcItem.AnWsprice);
                                item.WSPrice2 = Convert.ToDecimal(separCalcItem.AnWsprice2);
                                item.PrStPrice = Convert.ToDecimal(separCalcItem.AnPrStPrice);
                                item.RetailPrice = Convert.ToDecimal(separCalcItem.AnSalePrice);
                                item.SellingPrice = Convert.ToDecimal(separCalcItem.AnRtprice);
                                item.SuppliersPrice = Convert.ToDecimal(separCalcItem.AnBuyPrice);
                                // Both Price and SuppliersPrice take the row's buy price.
                                item.Price = Convert.ToDecimal(separCalcItem.AnBuyPrice);
                                // The discount applies when both dates are null, or when today
                                // falls between them inclusive. A row with only one date set never
                                // applies its discount. Example: a begin date set with a null end
                                // date leaves Discount unchanged.
                                if ((separCalcItem.AdDiscountBegin != null && separCalcItem.AdDiscountEnd != null && DateTime.Now.Date >= separCalcItem.AdDiscountBegin && DateTime.Now.Date <= separCalcItem.AdDiscountEnd) ||
                                    (separCalcItem.AdDiscountBegin == null && separCalcItem.AdDiscountEnd == null))
                                {
                                    item.Discount = separCalcItem.AnDiscount;
                                    item.Rebate = separCalcItem.AnDiscount;
                                }
                            }
                        });
                    }
                }
            }

            items.ForEach(item =>
            {
                // A contract price is looked up only when a Subject is given, using today's date
                // and the item's classification.
                if (!string.IsNullOrEmpty(model.Subject))
                {
                    // Get item contract price
                    var itemContractPrice = _setItemManager.GetItemContractPrice(new GetItemContractPriceRequest
                    {
                        Ident = item.Ident,
                        Classif = item.Classif,
                        Subject = model.Subject,
                        SubjectType = model.SubjectType,
                        Type = model.SaleType,
                        Warehouse = model.Warehouse,
                        Date = DateTime.Now
                    });

                   if (itemContractPrice != null)
                    {
                        item.ContractPrice = itemContractPrice.Price;
                        // The contract rebate is the sum of the three rebates; for example 5, 2
                        // and 1 give 8.
                        item.ContractPriceRabate = itemContractPrice.Rebat + itemContractPrice.Rebat2 + itemContractPrice.Rebat3;
                        item.ContractPriceRT = itemContractPrice.MpPrice;
                    }
                }

                if (item.SetItemType != null)
                {
                    //if set item is service set Service tax code
                    if (item.SetItemType.Type == "S" && taxSettingService != null)
                    {
                        item.VATCode = taxSettingService.AcVatcode;
                        item.VAT = taxSettingService.AnVat;
                    }
                    else
                    {
                        if (taxSettingGoods != null)
                        {
                            item.VATCode = taxSettingGoods.AcVatcode;
                            item.VAT = taxSettingGoods.AnVat;
                        }
                    }
                }
            });
            return items;
        }

        [HttpGet]
        [Route("GetIdentStock/{ident}")]
        public IEnumerable<IdentStock> GetIdentStock(string ident)
        {
            // Returns the manager's result for the ident without mapping it.
            var items = _setItemManager.GetIdentStock(ident);
            return items;
        }
    }
}
