/*
 * Serves product price items over HTTP. It reads and deletes them, and saves single items, through
 * one of two managers chosen by a type string. It also imports contract prices in bulk. The bulk
 * import first sorts the imported rows into invalid, insert and update lists, and stages an end
 * date on any existing price that a newer row supersedes. It then commits those staged changes
 * through the unit of work before sending the insert and update batches, and writes a log row for
 * each step under one session id.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApi.Controllers
{
    [Route("api/v1/product-price-items")]
    public class ProductPriceItemsController : PantheonController
    {
        /// <summary>
        /// Manager for subject price items, used for deletes, single saves and the end date staged
        /// on a superseded price during sorting.
        /// </summary>
        private readonly ITHeSetSubjPriceItemManager _tHeSetSubjPriceItemManager;
        private readonly ITHeSetSubjPriceCategManager _tHeSetSubjPriceCategManager;
        /// <summary>
        /// View manager used both for reads and for sending the bulk insert and update batches of
        /// an import.
        /// </summary>
        private readonly IVHeSetSubjPriceItemExtTodayManager _vHeSetSubjPriceItemExtTodayManager;
        /// <summary>
        /// Manager for price items keyed by subject type, picked whenever the type string is
        /// exactly "subjectType".
        /// </summary>
        private readonly ITHeSetSubjTypePriceItemManager _tHeSetSubjTypePriceItemManager;
        private readonly ITHeSetItemExtItemSubjManager _tHeSetItemExtItemSubjManager;
        private readonly ITHeSetItemFormulaManager _tHeSetItemFormulaManager;
        private readonly ITHeSetSubjTypeManager _tHeSetSubjTypeManager;
        private readonly IGLAccountCardManager _accountCardManager;
        /// <summary>
        /// Commits what the managers have staged; actions call Save on it after their manager
        /// calls, and the import calls it once right after sorting.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        private readonly ILogger<AuthenticationController> _logger;
        /// <summary>
        /// Writes the per-step import log rows; each call passes the import session id, the
        /// caller's id and the LogPaas setting.
        /// </summary>
        private readonly ITPaLogManager _tPaLogManager;
        private readonly AppSettings _appSettings;
        public ProductPriceItemsController(ITHeSetSubjPriceItemManager tHeSetSubjPriceItemManager, ITHeSetSubjPriceCategManager tHeSetSubjPriceCategManager, IVHeSetSubjPriceItemExtTodayManager vHeSetSubjPriceItemExtTodayManager, ITHeSetSubjTypePriceItemManager tHeSetSubjTypePriceItemManager, ITHeSetItemExtItemSubjManager tHeSetItemExtItemSubjManager, ITHeSetItemFormulaManager tHeSetItemFormulaManager, ITHeSetSubjTypeManager tHeSetSubjTypeManager, IGLAccountCardManager accountCardManager, IUnitOfWork unitOfWork, ILogger<AuthenticationController> logger, ITPaLogManager tPaLogManager, IOptions<AppSettings> appSettings)
        {
            _tHeSetSubjPriceItemManager = tHeSetSubjPriceItemManager;
            _tHeSetSubjPriceCategManager = tHeSetSubjPriceCategManager;
            _vHeSetSubjPriceItemExtTodayManager = vHeSetSubjPriceItemExtTodayManager;
            _tHeSetSubjTypePriceItemManager = tHeSetSubjTypePriceItemManager;
            _tHeSetItemExtItemSubjManager = tHeSetItemExtItemSubjManager;
            _tHeSetItemFormulaManager = tHeSetItemFormulaManager;
            _tHeSetSubjTypeManager = tHeSetSubjTypeManager;
            _accountCardManager = accountCardManager;
            _unitOfWork = unitOfWork;
            _logger = logger;
            _tPaLogManager = tPaLogManager;
            _appSettings = appSettings.Value;
        }

        [HttpGet]
        public ActionResult<IEnumerable<ProductPriceItem>> GetProductPriceItems(string type, string ident)
        {
            // The comparison is case-sensitive, so any other value, including a missing one, falls
            // through to the view manager.
            if (type == "subjectType")
            {
                return _tHeSetSubjTypePriceItemManager.GetItems(ident).ToResponseQuery().ToList();
            }
                
            return _vHeSetSubjPriceItemExtTodayManager.GetPriceItems(ident).ToResponseQuery().ToList();
        }

        [HttpDelete("{anQid}/{type}")]
        public ActionResult<StatusResponse> Delete(int anQid, string type)
        {
            try
            {
                // Any exception from either manager or from the commit is swallowed and answered
                // with NotOk, so the caller gets no detail; if the manager throws, Save is skipped
                // and nothing staged is committed.
                if(type == "subjectType")
                {
                    _tHeSetSubjTypePriceItemManager.Delete(anQid);
                } else
                {
                    _tHeSetSubjPriceItemManager.Delete(anQid);
                }
                
                _unitOfWork.Save();
                return StatusResponse.Ok();
            }
            catch (Exception)
            { }
            return StatusResponse.NotOk();
        }

        [HttpPost]
        public ActionResult<StatusResponse> Save([FromBody] ProductPriceItem model)
        {
            try
            {
                // The subject-type save returns no result, so the outcome stays true on that path;
                // only the subject manager's bool can turn the reply into NotOk.
                bool response = true;

                if(model.ItemType == "subjectType")
                {
                    _tHeSetSubjTypePriceItemManager.Save(model, UserClaimsHelper.Id(User));
                } else
                {
                    response = _tHeSetSubjPriceItemManager.Save(model, UserClaimsHelper.Id(User));
                }

        
                // Staged changes are committed even when the subject manager reported false; only
                // the reply changes to NotOk.
                _unitOfWork.Save();
                return response ? StatusResponse.Ok() : StatusResponse.NotOk();
            }
            catch (Exception) { }
            return StatusResponse.NotOk();
        }

        /// <summary>
        /// Sorts imported rows into invalid, insert and update lists. The only change it makes is
        /// the end date staged on a superseded price, and it commits nothing itself. An exception,
        /// such as a null product list or an unparsable date, stops the loop and returns the lists
        /// as filled so far, with ErrorMessage set.
        /// </summary>
        [HttpPost]
        [Route("SortImportedProductContractPrices")]
        public ProductsContractPricesImportSortedData SortImportedProductContractPrices(ProductContractPriceImportData importedProductPrices)
        {
            var priceItems = importedProductPrices.Products;
            ProductsContractPricesImportSortedData sortedData = new ProductsContractPricesImportSortedData
            {
                InvalidProducts = new List<ImportProductContractPrice>(),
                ProductsToInsert = new List<ImportProductContractPrice>(),
                ProductsToUpdate = new List<ImportProductContractPrice>(),
                Errors = new List<string>()
            };

            try
            {
                foreach (var priceItem in priceItems)
                {
                    if (!priceItem.HasErrors)
                    {
                        // Existing prices are looked up by AcIdent, AcSubject and AcInvoInOut
                        // together, so each combination is judged on its own.
                        var items = _vHeSetSubjPriceItemExtTodayManager.GetPriceItemsBySubjectAndInvoInOut(priceItem.AcIdent, priceItem.AcSubject, priceItem.AcInvoInOut).ToResponseQuery().ToList();
                        if (items == null || items.Count == 0)
                        {
                            sortedData.ProductsToInsert.Add(priceItem);
                        }
                        else
                        {
                            // The last returned price is taken as the latest one, so this relies
                            // on the manager returning prices in ascending start order.
                            var maxDateExistingPrice = items.Last().DateStart;
                            // DateTime.Parse uses the current culture and throws on an unparsable
                            // value, which ends sorting in the catch below.
                            var validityDateImported = DateTime.Parse(priceItem.AdValidityDateFrom);
                            // Example: if the latest price starts on the 1st and the row is valid
                            // from the 10th, the existing price gets an end date of the 9th and
                            // the row goes to the insert list. A row valid from the 1st or earlier
                            // goes to the update list.
                            if (maxDateExistingPrice < validityDateImported)
                            {
                                _tHeSetSubjPriceItemManager.UpdateDateEnd(items.Last().AnQid, DateTime.Parse(priceItem.AdValidityDateFrom).AddDays(-1));
                                // The closing is only staged here, so sorting alone (its own
                                // endpoint) writes nothing; the import saves it before it sends
                                // the new prices.
                                sortedData.ProductsToInsert.Add(priceItem);
                            }
                            else
                            {
                                sortedData.ProductsToUpdate.Add(priceItem);
                            }
                        }
                    }
                    else
                    {
                        sortedData.InvalidProducts.Add(priceItem);
                    }
                }

                if (sortedData.Errors.Any())
                    return new ProductsContractPricesImportSortedData() { ProcessingSuccess = false, Errors = sortedData.Errors };

                sortedData.ProcessingSuccess = true;

                return sortedData;
            }
            catch (Exception ex)
            {
                // Logs the failure with the whole request serialized to JSON, then returns
                // sortedData holding whatever rows were sorted before the exception.
                _logger.LogError(new LogModelOut()
                {
                    Action = "ProductPriceItems.SortImportedProductContractPrices",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(importedProductPrices),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });
                sortedData.ErrorMessage = ex.Message;
                return sortedData;
            }
        }

        [HttpPost]
        [Route("ImportProductsContractPrices")]
        public PaProductsContractPricesImportResponse ImportProductsContractPrices(ProductContractPriceImportData products)
        {
            // Generate unique ID for this import session
            string importSessionId = Guid.NewGuid().ToString();
            
            // Every step, including the exception path, logs under importSessionId so one import's
            // rows can be grouped. The tag passed with each message differs for rows written
            // before a manager call, after it, and on an exception.
            try
            {
                // LOG: Request received
                _tPaLogManager.InsertLog(
                    importSessionId,
                    $"ImportProductsContractPrices - START. Products count: {products?.Products?.Count ?? 0}",
                    "SeltatixRQ",
                    "",
                    UserClaimsHelper.Id(User),
                    _appSettings.LogPaas);

                // If both lists are empty, no call replaces this object and it is returned as
                // constructed.
                PaProductsContractPricesImportResponse response = new PaProductsContractPricesImportResponse();

                // Sorting stages the closing of superseded prices, which is saved before any
                // insert or update is sent.
                var sortedProducts = SortImportedProductContractPrices(products);
                // Because this commit comes first, the end dates stay saved even if the insert or
                // update call later fails. ProcessingSuccess from sorting is not checked, so rows
                // sorted before a sorting exception are still sent.
                _unitOfWork.Save();

                // LOG: Sorting completed
                _tPaLogManager.InsertLog(
                    importSessionId,
                    $"SortImportedProductContractPrices - Done. ToInsert: {sortedProducts.ProductsToInsert.Count}, ToUpdate: {sortedProducts.ProductsToUpdate.Count}, Invalid: {sortedProducts.InvalidProducts.Count}",
                    "SeltatixRQ",
                    "",
                    UserClaimsHelper.Id(User),
                    _appSettings.LogPaas);

                if (sortedProducts.ProductsToInsert.Count > 0)
                {
                    // LOG: Calling DB for INSERT
                    _tPaLogManager.InsertLog(
                        importSessionId,
                        $"Calling ImportProductsContractPrices for INSERT ({sortedProducts.ProductsToInsert.Count} items)",
                        "SeltatixRQ",
                        "",
                        UserClaimsHelper.Id(User),
                        _appSettings.LogPaas);

                    // Rows are sent in one batch per list, marked "I" for the insert batch and "U"
                    // for the update batch.
                    response = _vHeSetSubjPriceItemExtTodayManager.ImportProductsContractPrices(
                        new ProductContractPriceImportData
                        {
                            Products = sortedProducts.ProductsToInsert,
                            ContractPriceSavingType = "I"
                        }, UserClaimsHelper.Id(User));

                    // LOG: INSERT response received
                    _tPaLogManager.InsertLog(
                        importSessionId,
                        $"INSERT Response - Status: {response.Status}, Error: {response.Error}",
                        "SeltatixRS",
                        "",
                        UserClaimsHelper.Id(User),
                        _appSettings.LogPaas);
                }

                if (sortedProducts.ProductsToUpdate.Count > 0)
                {
                    // LOG: Calling DB for UPDATE
                    _tPaLogManager.InsertLog(
                        importSessionId,
                        $"Calling ImportProductsContractPrices for UPDATE ({sortedProducts.ProductsToUpdate.Count} items)",
                        "SeltatixRQ",
                        "",
                        UserClaimsHelper.Id(User),
                        _appSettings.LogPaas);

                    // The update result is returned unless the insert call already failed.
                    var updateResponse = _vHeSetSubjPriceItemExtTodayManager.ImportProductsContractPrices(
                        new ProductContractPriceImportData
                        {
                            Products = sortedProducts.ProductsToUpdate,
                            ContractPriceSavingType = "U"
                        }, UserClaimsHelper.Id(User));
                    // Example: with both lists non-empty, an insert reply with any status other
                    // than "T" is kept and the update reply is only logged; an insert reply of "T"
                    // is replaced by the update reply.
                    if (sortedProducts.ProductsToInsert.Count == 0 || response.Status == "T")
                        response = updateResponse;

                    // LOG: UPDATE response received
                    _tPaLogManager.InsertLog(
                        importSessionId,
                        $"UPDATE Response - Status: {updateResponse.Status}, Error: {updateResponse.Error}",
                        "SeltatixRS",
                        "",
                        UserClaimsHelper.Id(User),
                        _appSettings.LogPaas);
                }

                // This only logs a warning; the unreplaced default response is still returned
                // below.
                if (sortedProducts.ProductsToInsert.Count == 0 && sortedProducts.ProductsToUpdate.Count == 0)
                {
                    // LOG: No products to process
                    _tPaLogManager.InsertLog(
                        importSessionId,
                        $"WARNING: No products to insert or update!",
                        "SeltatixRS",
                        "",
                        UserClaimsHelper.Id(User),
                        _appSettings.LogPaas);
                }

                // LOG: Before returning
                _tPaLogManager.InsertLog(
                    importSessionId,
                    $"ImportProductsContractPrices - END. Final Status: {response.Status}, Error: {response.Error}",
                    "SeltatixRS",
                    "",
                    UserClaimsHelper.Id(User),
                    _appSettings.LogPaas);

                return response;
            }
            catch (Exception ex)
            {
                // The failure goes to both the import log and the application logger, and reaches
                // the caller as status "F" with the exception message, not as an HTTP error.
                _tPaLogManager.InsertLog(
                    importSessionId,
                    $"ImportProductsContractPrices - EXCEPTION: {ex.Message}",
                    "SeltatixER",
                    "",
                    UserClaimsHelper.Id(User),
                    _appSettings.LogPaas);

                _logger.LogError(new LogModelOut
                {
                    Action = "ProductPriceItems.ImportProductsContractPrices",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(products),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });

                return new PaProductsContractPricesImportResponse
                {
                    Status = "F",
                    Error = ex.Message
                };
            }
        }

        [HttpGet("subject-ident-code/{ident}/{subject}")]
        public ActionResult<LookupItemResponse> GetSubjectIdentCode(string ident, string subject)
        {
            // When no entry exists, Key becomes an empty string while Name stays null.
            var code = _tHeSetItemExtItemSubjManager.GetSetItem(ident, subject);
            return new LookupItemResponse()
            {
                Key = code?.AcCode ?? string.Empty,
                Name = code?.AcName
            };
        }

        /// <summary>
        /// The trailing route segment is optional; without it, a null search term is passed to the
        /// manager.
        /// </summary>
        [HttpGet("formula-list/{searchTerm?}")]
        public ActionResult<IEnumerable<ItemFormula>> GetFormulaList(string searchTerm = null)
        {
            return _tHeSetItemFormulaManager.Get(searchTerm).ToResponseQuery().ToList();
        }

        [HttpGet("prim-currency")]
        public ActionResult<LookupItemResponse> GetDefaultCurrency()
        {
            var response = _accountCardManager.GetSysParam();

            // The primary currency code from the system parameters serves as both key and name.
            return new LookupItemResponse(response.AcPrimCurrency, response.AcPrimCurrency);
        }

        [HttpGet("subj-types")]
        public ActionResult<IEnumerable<LookupItemResponse>> GetSubjTypes(string searchTerm)
        {
            // Group carries the subject type's AcType, so the client can group the lookup entries
            // by it.
            return _tHeSetSubjTypeManager.Get(searchTerm).Select(q => new LookupItemResponse
            {
                Key = q.AcSubjType,
                Name = q.AcName,
                Group = q.AcType
            }).ToList();
        }
    }
}
