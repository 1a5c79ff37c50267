/*
 * Serves item listing, Excel product import and import validation endpoints under api/v2/set-item.
 * An import runs in stages. UploadProductsImportFileBase64 decodes the Base64 payload and writes
 * it into a per-localization, per-domain folder built by GetImportDirectoryPath. ProcessedProducts
 * then reads that same folder, maps the Excel rows to ImportProduct and runs IsProductDataValid on
 * each row. It passes the result to SortImportedProducts, which splits the rows into invalid,
 * update and insert lists. ProcessedProducts can also be called directly with the name of a file
 * already in the folder, since both endpoints build the path from the current user's claims.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Options;
using SELTATIX.Contracts.Enums;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Controllers.v2
{
    [Authorize]
    [ApiController]
    [Route("api/v2/set-item")]
    public class SetItemV2Controller : ControllerBase
    {
        private readonly ISetItemV2Manager _setItemV2Manager;
        private readonly IMapper _mapper;
        /// <summary>
        /// Supplies ContentRootPath, the base for both the import folder and the Excel template
        /// folder.
        /// </summary>
        private readonly IHostEnvironment _hostEnvironment;
        /// <summary>
        /// Used only to check whether an imported AcIdent already exists among set items.
        /// </summary>
        private readonly ISetItemManager _setItemManager;
        private readonly ISetItemTypeManager _setItemTypeManager;
        private readonly ISetItemCategoryManager _setItemCategoryManager;
        private readonly ITaxManager _taxManager;
        private readonly IMeasurementUnitManager _measurementUnitManager;
        private readonly ISubjectManager _subjectManager;
        private readonly ICurrencyManager _currencyManager;
        private readonly ITHeSetCustTariffManager _tHeSetCustTariffManager;
        private readonly AppSettings _appSettings;

        public SetItemV2Controller(ISetItemV2Manager setItemV2Manager, ISetItemManager setItemManager, 
            ISetItemTypeManager setItemTypeManager, ISetItemCategoryManager setItemCategoryManager, ITaxManager taxManager, 
            IMeasurementUnitManager measurementUnitManager, ISubjectManager subjectManager, ICurrencyManager currencyManager, 
            ITHeSetCustTariffManager tHeSetCustTariffManager, IMapper mapper, IHostEnvironment hostEnvironment,
            IOptions<AppSettings> appSettings)
        {
            _setItemV2Manager = setItemV2Manager;
            _setItemManager = setItemManager;
            _setItemTypeManager = setItemTypeManager;
            _setItemCategoryManager = setItemCategoryManager;
            _taxManager = taxManager;
            _measurementUnitManager = measurementUnitManager;
            _subjectManager = subjectManager;
            _currencyManager = currencyManager;
            _tHeSetCustTariffManager = tHeSetCustTariffManager;
            this._mapper = mapper;
            this._hostEnvironment = hostEnvironment;
            _appSettings = appSettings.Value;
        }

        [HttpPost]
        [Route("Get")]
        public PagedResult<PaSetItem> Get(PaSetItemListRequest data)
        {
            // The filtered query is used twice: once sorted and paged for the items, and once
            // unpaged for TotalItems, so the count covers every match and not just the page.
            var setItems = _setItemV2Manager.Get(data);
            // AsNoTracking keeps the read-only page out of change tracking. Rows are projected to
            // PaSetItemInt inside the query and then mapped to PaSetItem.
            var proj = _mapper.ProjectTo<PaSetItemInt>(setItems.Sort(data).Paginate(data).AsNoTracking());
            var result = _mapper.Map<List<PaSetItem>>(proj);

            var res = new PagedResult<PaSetItem>
            {
                TotalItems = setItems.Count(),
                Items = result
            };

            return res;
        }

        [HttpPost]
        [Route("UploadProductsImportFileBase64")]
        public async Task<ActionResult<ProductsImportSortedData>> UploadProductsImportFileBase64([FromBody] UploadFileBase64Request request)
        {
            string fileName = "";
            string filePath = "";
            // A missing request, empty content or empty name is rejected before anything touches
            // the disk.
            if (request == null || string.IsNullOrEmpty(request.Base64Content) || string.IsNullOrEmpty(request.FileName))
            {
                return BadRequest("File data is required");
            }

            if (ModelState.IsValid)
            {
                // Path.GetFileName keeps only the last path segment, so "a/b/products.xlsx" is
                // stored as "products.xlsx" inside the import folder.
                fileName = Path.GetFileName(request.FileName);
                try
                {
                    // Content that is not valid Base64 throws here and is returned as a 400 with
                    // the exception message.
                    byte[] fileBytes = Convert.FromBase64String(request.Base64Content);

                    string importFolderPath = GetImportDirectoryPath();

                    if (!Directory.Exists(importFolderPath))
                    {
                        Directory.CreateDirectory(importFolderPath);
                    }

                    filePath = Path.Combine(importFolderPath, fileName);
                    // An existing file with the same name is removed first, so a re-upload
                    // replaces the earlier file in this domain's folder.
                    if (System.IO.File.Exists(filePath))
                    {
                        System.IO.File.Delete(filePath);
                    }

                    await System.IO.File.WriteAllBytesAsync(filePath, fileBytes);
                }
                catch (Exception ex)
                {
                    return BadRequest($"Error saving file: {ex.Message}");
                }

            }


            // The uploaded file is parsed right away, and the sorted import data from
            // ProcessedProducts becomes this endpoint's response.
            var sortedProducts = await ProcessedProducts(fileName);
            return sortedProducts;
        }

        /// <summary>
        /// Builds
        /// ContentRootPath/Data/Import/&lt;localization&gt;/Data/Company/&lt;domain&gt;/import from
        /// the user's claims. Each localization and domain therefore gets its own folder, and
        /// uploading and processing find the same file only for users with the same claims.
        /// </summary>
        private string GetImportDirectoryPath()
        {
            var loc = UserClaimsHelper.Localization(User);
            var locFolderName = Localization.CodeToString(loc);
            var domainFolderName = UserClaimsHelper.Domain(User);
            var importDataFolder = Path.Combine(_hostEnvironment.ContentRootPath, "Data", "Import");
            return Path.Combine(importDataFolder, locFolderName, "Data", "Company", domainFolderName, "import");
        }

        [HttpPost]
        [Route("ProcessedProducts")]
        public async Task<ActionResult<ProductsImportSortedData>> ProcessedProducts(string fileName)
        {
            string importFolderPath = GetImportDirectoryPath();
            // The name is cut to its last segment again because this endpoint also takes fileName
            // straight from the request.
            string filePath = Path.Combine(importFolderPath, Path.GetFileName(fileName));

            var processResponse = new ProductsImportSortedData();

            try
            {
                // The Excel rows are read and mapped to ImportProduct. Every row is validated
                // before sorting so that HasErrors is already set when SortImportedProducts reads
                // it.
                var excelRecords = ExcelProductsHelper.GetImportProductsDataFromExcelFile(filePath);
                var parsedProducts = _mapper.Map<List<ImportProduct>>(excelRecords);
                var validationErrors = new List<ValidationError>();
                foreach (var parsedProd in parsedProducts)
                {
                    // Validation can also clear unknown lookup values on parsedProd, so the sorted
                    // lists carry the cleared values.
                    var validationRes = await IsProductDataValid(parsedProd);
                    if (!validationRes.Success)
                    {
                        parsedProd.HasErrors = true;
                        validationErrors.AddRange(validationRes.Errors);
                    }
                }

                var importData = new ProductImportData
                {
                    Products = parsedProducts
                };

                processResponse = SortImportedProducts(importData);

                if (validationErrors.Any())
                {
                    // Each error becomes text such as "Row 5, Column AcUm" for a row with Id 5
                    // that lacks a unit. This replaces the Errors list from sorting and marks the
                    // whole result unsuccessful, although the valid rows stay sorted.
                    processResponse.Errors = validationErrors.Select(e => $"Row {e.Id}, Column {e.ColumnName}").ToList();
                    processResponse.ProcessingSuccess = false;
                }

            }
            catch (Exception)
            {
                // Any read, mapping or lookup failure leaves a generic "Error" message, and the
                // response is still returned through Ok.
                processResponse.ErrorMessage = "Error";
            }
            return Ok(processResponse);

        }

        /// <summary>
        /// Puts each row in exactly one list. Rows flagged HasErrors go to InvalidProducts as a
        /// mapped copy. Rows whose AcIdent already exists among set items go to ProductsToUpdate,
        /// and all others go to ProductsToInsert.
        /// </summary>
        private ProductsImportSortedData SortImportedProducts(ProductImportData importedProducts)
        {
            var allProducts = importedProducts.Products;

            var sortedData = new ProductsImportSortedData
            {
                InvalidProducts = new List<ImportProduct>(),
                ProductsToInsert = new List<ImportProduct>(),
                ProductsToUpdate = new List<ImportProduct>(),
                Errors = new List<string>()
            };

            try
            {
                foreach (var product in allProducts)
                {
                    if (product.HasErrors)
                    {
                        sortedData.InvalidProducts.Add(_mapper.Map<ImportProduct>(product));
                        continue;
                    }

                    // One existence query against set items runs for each row that passed
                    // validation.
                    var productExists = _setItemManager.Get().Any(i => i.AcIdent == product.AcIdent);
                    if (productExists)
                    {
                        sortedData.ProductsToUpdate.Add(product);
                        continue;
                    }

                    sortedData.ProductsToInsert.Add(product);
                }

                if (sortedData.Errors.Any())
                {
                    return new ProductsImportSortedData
                    {
                        ProcessingSuccess = false,
                        Errors = sortedData.Errors
                    };
                }

                sortedData.ProcessingSuccess = true;

                return sortedData;
            }
            catch (Exception ex)
            {
                // On an exception the lists filled so far are returned together with the message,
                // and ProcessingSuccess is left unset.
                sortedData.ErrorMessage = ex.Message;
                return sortedData;
            }

        }

        /// <summary>
        /// Records one ValidationError per flagged column, keyed by product.Id and the column name.
        /// AcIdent, AcUm, AcSetOfItem and AcVatcode are required, while supplier, currency and
        /// receiving VAT code are checked only when present. An unknown supplier, unit, item type,
        /// VAT code or currency is also cleared to empty on the product itself.
        /// </summary>
        private async Task<DataValidation> IsProductDataValid(ImportProduct product)
        {
            List<ValidationError> errors = new List<ValidationError>();
            if (string.IsNullOrEmpty(product.AcIdent))
            {
                errors.Add(new ValidationError
                {
                    Id = product.Id,
                    ColumnName = "AcIdent",
                });
            }
            else
            if (product.AcIdent.Length > 16)
            {
                errors.Add(new ValidationError
                {
                    Id = product.Id,
                    ColumnName = "AcIdent",
                });
            }
            else
            if (!string.IsNullOrEmpty(product.AcName))
            {
                // Reached only when AcIdent is present and within 16 characters, and then a name
                // of 81 or more characters is flagged.
                if (product.AcName.Length > 80)
                {
                    errors.Add(new ValidationError
                    {
                        Id = product.Id,
                        ColumnName = "AcName"
                    });
                }
            }

            if (!string.IsNullOrEmpty(product.AcSupplier))
            {
                var supplier = _subjectManager.GetById(product.AcSupplier);
                if (supplier == null)
                {
                    errors.Add(new ValidationError
                    {
                        Id = product.Id,
                        ColumnName = "AcSupplier",
                    });
                    product.AcSupplier = string.Empty;
                }
            }

            if (!string.IsNullOrEmpty(product.AcUm))
            {
                var um = _measurementUnitManager.GetById(product.AcUm);
                if (um == null)
                {
                    errors.Add(new ValidationError
                    {
                        Id = product.Id,
                        ColumnName = "AcUm"
                    });
                    product.AcUm = string.Empty;
                }
            }
            else
            {
                errors.Add(new ValidationError
                {
                    Id = product.Id,
                    ColumnName = "AcUm"
                });
            }

            if (!string.IsNullOrEmpty(product.AcSetOfItem))
            {
                var setItemType = _setItemTypeManager.GetById(product.AcSetOfItem);
                if (setItemType == null)
                {
                    errors.Add(new ValidationError
                    {
                        Id = product.Id,
                        ColumnName = "AcSetOfItem"
                    });
                    product.AcSetOfItem = string.Empty;
                }
            }
            else
            {
                errors.Add(new ValidationError
                {
                    Id = product.Id,
                    ColumnName = "AcSetOfItem"
                });
            }

            // The tax list is loaded once per row and shared by both VAT checks. Its first
            // argument is whether the user's localization is HR.
            var taxCodes = _taxManager.Get(UserClaimsHelper.Localization(User) == Localization.Code.HR, "").ToList();
            if (!string.IsNullOrEmpty(product.AcVatcode))
            {
                if (!taxCodes.Any(a => a.AcVatcode == product.AcVatcode))
                {
                    errors.Add(new ValidationError
                    {
                        Id = product.Id,
                        ColumnName = "AcVatcode"
                    });
                    product.AcVatcode = string.Empty;
                }
            }
            else
            {
                errors.Add(new ValidationError
                {
                    Id = product.Id,
                    ColumnName = "AcVatcode"
                });
            }

            if (!string.IsNullOrEmpty(product.AcVatcodeReceive))
            {
                // An unknown receiving VAT code is flagged, but unlike AcVatcode it is left
                // unchanged on the product.
                if (!taxCodes.Any(a => a.AcVatcode == product.AcVatcodeReceive))
                {
                    errors.Add(new ValidationError
                    {
                        Id = product.Id,
                        ColumnName = "AcVatcodeReceive"
                    });
                }
            }

            if (!string.IsNullOrEmpty(product.AcCurrency))
            {
                var currency = _currencyManager.GetById(product.AcCurrency);
                if (currency == null)
                {
                    errors.Add(new ValidationError
                    {
                        Id = product.Id,
                        ColumnName = "AcCurrency",
                    });
                    product.AcCurrency = string.Empty;
                }
            }

            // Classification and customs tariff values are optional and never add an error. An
            // unknown value is only cleared.
            if (!string.IsNullOrEmpty(product.AcClassif))
            {
                var primaryClassifications = _setItemCategoryManager.GetIdentPrimaryClassification().ToList();
                if (primaryClassifications == null || !primaryClassifications.Any(a => a.AcClassif == product.AcClassif))
                {
                    product.AcClassif = string.Empty;
                }
            }

            if (!string.IsNullOrEmpty(product.AcClassif2))
            {
                var secondaryClassifications = _setItemCategoryManager.GetIdentSecondaryClassification().ToList();
                if (secondaryClassifications == null || !secondaryClassifications.Any(a => a.AcClassif == product.AcClassif2))
                {
                    product.AcClassif2 = string.Empty;
                }
            }

            if (!string.IsNullOrEmpty(product.AcCustTariff))
            {
                var cihCodes = _tHeSetCustTariffManager.GetById(product.AcCustTariff);
                if (cihCodes == null)
                {
                    product.AcCustTariff = string.Empty;
                }
            }

            // Success is true only when no column was flagged.
            return new DataValidation
            {
                Success = !errors.Any(),
                Errors = errors,
            };
        }

        [HttpPost]
        [Route("ProjectValidation")]
        public async Task<ActionResult<DataValidation>> ProjectValidation([FromBody] ImportProduct product)
        {
            if (product == null)
            {
                return BadRequest();
            }

            // Validates a single row on demand with the same lookups and clearing. Only the
            // validation result is returned, not the adjusted product.
            DataValidation res = await this.IsProductDataValid(product);

            return Ok(res);

        }

        [HttpGet]
        [Route("DownloadImportTemplate")]
        public IActionResult DownloadImportTemplate()
        {
            var loc = UserClaimsHelper.Localization(User);
            // The template is chosen by the user's localization under ContentRoot/ExcelTemplates,
            // but it is always downloaded under the fixed name ProductImportTemplate.xlsx as a
            // generic binary stream.
            var excelFileName = $"IDENT import {loc}.xlsx";
            var filePath = Path.Combine(_hostEnvironment.ContentRootPath, "ExcelTemplates", excelFileName);

            var downloadFileName = "ProductImportTemplate.xlsx";
            return PhysicalFile(filePath, "application/octet-stream", downloadFileName);
        }
    }
}
