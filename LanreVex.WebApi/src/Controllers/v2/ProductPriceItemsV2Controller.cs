/*
 * Handles contract price imports from Excel files. A caller can download a template, upload a
 * Base64 file that is stored in a folder chosen by the caller's localization and domain, and then
 * process it. Each row is validated, then sorted into invalid rows, rows to insert and rows to
 * update by comparing its start date with the existing price items for the same ident, subject and
 * in/out flag. The upload endpoint runs processing itself using the saved file name. The sorting
 * step can already close an existing price by setting its end date and saving, before the caller
 * gets the result. A single row can also be validated on its own.
 */
using System.Linq.Expressions;
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Hosting;
using SELTATIX.Contracts.Enums;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using Contracts = LanreVex.WebApi.Contracts;

namespace LanreVex.WebApi.Controllers.v2;

[Authorize]
[ApiController]
[Route("api/v2/product-price-items")]
public class ProductPriceItemsV2Controller : PantheonController
{
    private readonly IHostEnvironment _hostEnvironment;
    private readonly IMapper _mapper;
    private readonly ISetItemManager _setItemManager;
    private readonly ISubjectManager _subjectManager;
    /// <summary>
    /// Supplies the current price items for an ident, subject and in/out flag when rows are sorted.
    /// </summary>
    private readonly IVHeSetSubjPriceItemExtTodayManager _vHeSetSubjPriceItemExtTodayManager;
    /// <summary>
    /// Used to set the end date of an existing price item when a newer row replaces it.
    /// </summary>
    private readonly ITHeSetSubjPriceItemManager _tHeSetSubjPriceItemManager;
    private readonly IUnitOfWork _unitOfWork;

    public ProductPriceItemsV2Controller(IHostEnvironment hostEnvironment, IMapper mapper,
        ISetItemManager setItemManager, ISubjectManager subjectManager, IVHeSetSubjPriceItemExtTodayManager vHeSetSubjPriceItemExtTodayManager, ITHeSetSubjPriceItemManager tHeSetSubjPriceItemManager, IUnitOfWork unitOfWork)
    {
        _hostEnvironment = hostEnvironment;
        _mapper = mapper;
        _setItemManager = setItemManager;
        _subjectManager = subjectManager;
        _vHeSetSubjPriceItemExtTodayManager = vHeSetSubjPriceItemExtTodayManager;
        _tHeSetSubjPriceItemManager = tHeSetSubjPriceItemManager;
        _unitOfWork = unitOfWork;
    }

    [HttpGet("product-prices-template")]
    public IActionResult ProductContractPricesImportTemplate()
    {
        // The template file name includes the localization code, so each localization needs its
        // own file under ExcelTemplates; the download always gets the same fixed name.
        var localization = UserClaimsHelper.Localization(this.User);
        var fileName = $"IDENT import CP {localization}.xlsx";
        
        var filePath = Path.Combine(_hostEnvironment.ContentRootPath, "ExcelTemplates", fileName);

        return PhysicalFile(filePath, "application/octet-stream", "ProductContractPriceImportTemplate.xlsx");
    }

    [HttpPost("product-prices-import")]
    public async Task<ActionResult<ProductsContractPricesImportSortedData>> ProductContractPricesImportFileBase64([FromBody] UploadFileBase64Request request)
    {
        var fileName = "";
        var filePath = "";

        // A missing body, file name or content ends with a 400 before anything is written.
        if (request == null || string.IsNullOrEmpty(request.Base64Content) || string.IsNullOrEmpty(request.FileName))
        {
            return BadRequest("File data is required");
        }

        if (ModelState.IsValid)
        {
            // Path.GetFileName keeps only the last path segment of the supplied name, so the file
            // lands directly in the import folder.
            fileName = Path.GetFileName(request.FileName);
            try
            {
                // Invalid Base64 throws here and is returned as a 400 by the catch below.
                var fileBytes = Convert.FromBase64String(request.Base64Content);
                var importDirectoryPath = GetImportDirectoryPath();
                if (!Directory.Exists(importDirectoryPath))
                {
                    Directory.CreateDirectory(importDirectoryPath);
                }

                filePath = Path.Combine(importDirectoryPath, fileName);

                // A file with the same name from an earlier upload is deleted first, so the new
                // upload replaces it.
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

        // Processing is reached by file name alone, so it reads back the file that was just
        // written.
        var result = await ProcessedProductContractPrices(fileName);
        
        return result;
    }
    
    /// <summary>
    /// Builds Data/Import/{localization}/Data/Company/{domain}/import under the content root,
    /// keeping each localization and domain in its own folder; the upload and processing steps both
    /// call it, which is why they agree on the location.
    /// </summary>
    private string GetImportDirectoryPath()
    {
        var localization = UserClaimsHelper.Localization(User);
        var localizationString = SELTATIX.Contracts.Enums.Localization.CodeToString(localization);
        var domain = UserClaimsHelper.Domain(User);
        var baseReportsPath = Path.Combine(_hostEnvironment.ContentRootPath, "Data", "Import");
        return Path.Combine(baseReportsPath, localizationString, "Data", "Company", domain, "import");
    }

    
    [HttpPost("processed-product-prices")]
    public async Task<ActionResult<ProductsContractPricesImportSortedData>> ProcessedProductContractPrices(string fileName)
    {
        var importDirectoryPath = GetImportDirectoryPath();
        // The name is cut to its last segment again here because this endpoint can also be called
        // directly with any file name.
        var processingFilePath = Path.Combine(importDirectoryPath, Path.GetFileName(fileName));

        var processResponse = new ProductsContractPricesImportSortedData();

        try
        {
            var parsedProducts = _mapper.Map<List<ImportProductContractPrice>>(ExcelProductContractPricesHelper.GetImportProductContractPricesDataFromExcelFile(processingFilePath));
            
            List<Contracts.ValidationError> errors = new List<Contracts.ValidationError>();

            // Every row is validated before sorting; failing rows are marked HasErrors so that
            // sorting sets them aside, and their errors are collected for the response.
            foreach (var parsedProd in parsedProducts)
            {
                var validation = await this.IsProductContractPriceDataValid(parsedProd);
                if (!validation.Success)
                {
                    parsedProd.HasErrors = true;

                    errors.AddRange(validation.Errors);
                }
            }
            
            // The sorted result replaces processResponse, so anything set on the earlier instance
            // is dropped.
            processResponse = SortImportedProductContractPrices(new ProductContractPriceImportData()
            {
                Products = parsedProducts
            });
            
            // Row errors override the ProcessingSuccess value from sorting and are turned into
            // strings such as "Row 5, Column AcSubject", one per failed field.
            if (errors.Any())
            {
                processResponse.Errors = errors.Select(e => $"Row {e.Id}, Column {e.ColumnName}").ToList();
                processResponse.ProcessingSuccess = false;
            }
        }
        catch (Exception)
        {
            // Any exception, for example from reading the Excel file, is reported only as "Error",
            // and the response still returns 200.
            processResponse.ErrorMessage = "Error";
        }

        return Ok(processResponse);
    }
    
    private ProductsContractPricesImportSortedData SortImportedProductContractPrices(
        ProductContractPriceImportData importedProductPrices)
    {
        var products = importedProductPrices.Products;
        var processResponse = new ProductsContractPricesImportSortedData()
        {
            InvalidProducts = new List<ImportProductContractPrice>(),
            ProductsToInsert = new List<ImportProductContractPrice>(),
            ProductsToUpdate = new List<ImportProductContractPrice>(),
            Errors = new List<string>()
        };

        try
        {
            foreach (var product in products)
            {
                if (product.HasErrors)
                {
                    processResponse.InvalidProducts.Add(product);
                    continue;
                }

                // Rows that passed validation are looked up by ident, subject and in/out flag;
                // when nothing is found, the row is queued as a new price.
                var productsByIdentAndSubject = _vHeSetSubjPriceItemExtTodayManager.GetPriceItemsBySubjectAndInvoInOut(product.AcIdent, product.AcSubject, product.AcInvoInOut).ToResponseQuery().ToList();

                if (productsByIdentAndSubject == null || productsByIdentAndSubject.Count == 0)
                {
                    processResponse.ProductsToInsert.Add(product);
                }
                else
                {
                    // The last item returned is taken as the current price. If it started before
                    // the row's validity date, for example on the 1st against a row valid from the
                    // 15th, it is closed on the 14th and the row is queued for insert.
                    var productDateStart = productsByIdentAndSubject.Last().DateStart;
                    var validityDateFrom = DateTime.Parse(product.AdValidityDateFrom);
                    if (productDateStart != null && productDateStart < validityDateFrom)
                    {
                        // This update is saved at once, inside sorting, so the earlier price is
                        // already closed when the response is returned.
                        _tHeSetSubjPriceItemManager.UpdateDateEnd(productsByIdentAndSubject.Last().AnQid, DateTime.Parse(product.AdValidityDateFrom).AddDays(-1));
                        _unitOfWork.Save();
                        processResponse.ProductsToInsert.Add(product);
                    }
                    else
                    {
                        // A start date on or after the row's date, or a null start date, sends the
                        // row to the update list.
                        processResponse.ProductsToUpdate.Add(product);
                    }
                }
            }

            if (processResponse.Errors.Any())
            {
                return new ProductsContractPricesImportSortedData()
                {
                    ProcessingSuccess = false,
                    Errors = processResponse.Errors
                };
            }
            else
            {
                processResponse.ProcessingSuccess = true;
                return processResponse;
            }
        }
        catch (Exception e)
        {
            processResponse.ErrorMessage = e.Message;
            return processResponse;
        }
    }
    
            
    /// <summary>
    /// Checks one row and names each failing column; the work is synchronous and wrapped in a
    /// finished Task.
    /// </summary>
    private Task<DataValidation> IsProductContractPriceDataValid(
        ImportProductContractPrice product)
    {
        var errors = new List<Contracts.ValidationError>();

        if (string.IsNullOrEmpty(product.AcIdent))
        {
            errors.Add(new Contracts.ValidationError() { Id = product.Id, ColumnName = nameof(product.AcIdent) });
        }
        else
        {
            // Idents longer than 16 characters are rejected without a lookup; shorter ones must
            // exist in the item table.
            if (product.AcIdent.Length > 16)
            {
                errors.Add(new Contracts.ValidationError() { Id = product.Id, ColumnName = nameof(product.AcIdent) });
            }
            else
            {
                var existingProduct = _setItemManager.Get().FirstOrDefault(i => i.AcIdent == product.AcIdent);
                if (existingProduct == null)
                {
                    errors.Add(new Contracts.ValidationError()
                        { Id = product.Id, ColumnName = nameof(product.AcIdent) });
                }
            }
        }
        
        if (string.IsNullOrEmpty(product.AcSubject))
        {
            errors.Add(new Contracts.ValidationError() { Id = product.Id, ColumnName = nameof(product.AcSubject) });
        }
        else
        {
            // The subject must be non-empty and found by GetById.
            var subject = this._subjectManager.GetById(product.AcSubject);
            if (subject == null)
            {
                errors.Add(new Contracts.ValidationError() { Id = product.Id, ColumnName = nameof(product.AcSubject) });
            }
        }

        // Only the exact values "P" and "N" are accepted.
        if (string.IsNullOrEmpty(product.AcInvoInOut) || (product.AcInvoInOut != "P" && product.AcInvoInOut != "N"))
        {
            errors.Add(new Contracts.ValidationError() { Id = product.Id, ColumnName = nameof(product.AcInvoInOut) });
        }

        if (!product.AnContractPrice.HasValue)
        {
            errors.Add(new Contracts.ValidationError() { Id = product.Id, ColumnName = nameof(product.AnContractPrice) });
        }
        
        // Only presence of the date is checked here; its format is first tested when sorting calls
        // DateTime.Parse.
        if (string.IsNullOrEmpty(product.AdValidityDateFrom))
        {
            errors.Add(new Contracts.ValidationError() { Id = product.Id, ColumnName = nameof(product.AdValidityDateFrom) });
        }

        return Task.FromResult(new DataValidation()
        {
            Success = !errors.Any(),
            Errors = errors
        });
    }
    
    [HttpPost("project-contract-price-validation")]
    public async Task<ActionResult<DataValidation>> ProjectContractPriceValidation([FromBody] ImportProductContractPrice product)
    {
        // The response is an anonymous object with Valid and Errors, not the DataValidation type
        // itself.
        var validation = await this.IsProductContractPriceDataValid(product);

        return Ok(new
        {
            Valid = !validation.Errors.Any(),
            Errors = validation.Errors
        });
    }
    
    
}
