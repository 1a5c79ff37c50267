/*
 * Serves the api/v2/cost-drv endpoints: three search lookups passed straight to the v2 service,
 * and a two-stage case import. An upload decodes a Base64 file into a per-user import folder built
 * from the caller's localization and domain claims. It then hands the file name to ProcessedCases,
 * which parses the file, maps each row to an ImportCase, flags rows that fail validation and sorts
 * them into invalid, to-insert and to-update lists by looking up each reference number. The client
 * posts the cases back to ImportCases, which drops flagged ones, creates the rest in bulk and
 * saves the unit of work.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.IO;
using SELTATIX.Contracts.Enums;

namespace LanreVex.WebApi.Controllers.v2
{
    /// <summary>
    /// GetImportDirectoryPath, LogError and ImportCases all read claims from User, so each action
    /// depends on the authenticated caller's identity being present.
    /// </summary>
    [Route("api/v2/cost-drv")]
    [ApiController, SeltatixAuthorize]
    public class CostDrvV2Controller : ControllerBase
    {
        private readonly ICostDrvV2Service _costDrvV2Service;
        private readonly ICostDrvService _costDrvService;
        private readonly ILogger<CostDrvV2Controller> _logger;
        private readonly AppSettings _appSettings;
        private readonly ITHeCostDrvManager _costDrvManager;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IHostEnvironment _hostEnvironment;

        public CostDrvV2Controller(
            ICostDrvV2Service costDrvV2Service,
            ICostDrvService costDrvService,
            ILogger<CostDrvV2Controller> logger,
            IOptions<AppSettings> appSettings,
            ITHeCostDrvManager costDrvManager,
            IUnitOfWork unitOfWork,
            IHostEnvironment hostEnvironment)
        {
            _costDrvV2Service = costDrvV2Service;
            _costDrvService = costDrvService;
            _logger = logger;
            _appSettings = appSettings.Value;
            _costDrvManager = costDrvManager;
            _unitOfWork = unitOfWork;
            _hostEnvironment = hostEnvironment;
        }
        [HttpGet]
        [Route("costdrv-lookupitems")]
        public IEnumerable<Select2Response> GetCostDrvLookupItems(string search = "")
        {
            // Any exception is logged by message only and the action returns null, which ASP.NET
            // Core by default sends as 204 No Content instead of an error status.
            try
            {
                return _costDrvV2Service.GetCostDrvLookupItems(search);
            }
            catch (Exception e)
            {
                LogError("CostDrvV2.GetCostDrvLookupItems", e.Message);
                return null;
            }
        }

        [HttpGet]
        [Route("costdrv-active-lookupitems")]
        public IEnumerable<Select2Response> GetActiveCostDrvLookupItems(string search = "")
        {
            try
            {
                return _costDrvV2Service.GetActiveCostDrvLookupItems(search);
            }
            catch (Exception e)
            {
                LogError("CostDrvV2.GetActiveCostDrvLookupItems", e.Message);
                return null;
            }
        }

        /// <summary>
        /// With activeOnly left at false the flag is passed on as false, so the service decides the
        /// unfiltered result; the other two lookups return Select2Response items, this one
        /// CostDrvLookupResponse.
        /// </summary>
        [HttpGet]
        [Route("costdrv-name-lookupitems")]
        public IEnumerable<CostDrvLookupResponse> GetCostDrvWithNameLookupItems(string search = "", bool activeOnly = false)
        {
            try
            {
                return _costDrvV2Service.GetCostDrvWithNameLookupItems(search, activeOnly);
            }
            catch (Exception e)
            {
                LogError("CostDrvV2.GetCostDrvWithNameLookupItems", e.Message);
                return null;
            }
        }

        [HttpPost]
        [Route("UploadCasesImportFileBase64")]
        public async Task<ActionResult<CasesImportSortedData>> UploadCasesImportFileBase64([FromBody] UploadFileBase64Request request)
        {
            string fileName = "";
            // Both the Base64 body and the file name must be non-empty before anything touches the
            // disk; either missing gives 400 without logging.
            if (request == null || string.IsNullOrEmpty(request.Base64Content) || string.IsNullOrEmpty(request.FileName))
            {
                return BadRequest("File data is required");
            }
            if (ModelState.IsValid)
            {
                // Path.GetFileName keeps only the last path segment, so a name such as
                // "reports/cases.xlsx" is written as "cases.xlsx" directly inside the import
                // directory.
                fileName = Path.GetFileName(request.FileName);

                // Convert.FromBase64String throws FormatException on malformed input, and any
                // directory or write failure throws too; each is caught below, logged and returned
                // as 400 with the exception message.
                try
                {
                    // Convert Base64 string to byte array
                    byte[] fileBytes = Convert.FromBase64String(request.Base64Content);

                    // Ensure directory exists
                    string directoryPath = GetImportDirectoryPath();
                    if (!Directory.Exists(directoryPath))
                    {
                        Directory.CreateDirectory(directoryPath);
                    }

                    // Check if file already exists and delete it
                    string filePath = Path.Combine(directoryPath, fileName);
                    if (System.IO.File.Exists(filePath))
                    {
                        System.IO.File.Delete(filePath);
                    }

                    // Write file to disk
                    await System.IO.File.WriteAllBytesAsync(filePath, fileBytes);
                }
                catch (Exception ex)
                {
                    LogError("UploadCasesImportFileBase64", ex.Message);
                    return BadRequest("Error saving file: " + ex.Message);
                }
            }
            // Call ProcessedCases directly (no need to upload again)
            var result = await ProcessedCases(fileName);

            // Whatever ProcessedCases produced is returned as is, so a file that saves but fails
            // to parse still answers 200 with ProcessingSuccess false in the body.
            return result;
        }
        /// <summary>
        /// Also reachable as its own endpoint with fileName from the query string; the name is
        /// reduced to its last segment and resolved in the caller's own import directory, the same
        /// place the upload writes to.
        /// </summary>
        [HttpPost]
        [Route("ProcessedCases")]
        public async Task<ActionResult<CasesImportSortedData>> ProcessedCases(string fileName)
        {
            string directoryPath = GetImportDirectoryPath();
            string filePath = Path.Combine(directoryPath, Path.GetFileName(fileName));
            // Pre-filled with empty lists so the early-return and exception paths still hand the
            // client non-null collections.
            var result = new CasesImportSortedData()
            {
                InvalidCases = new List<ImportCase>(),
                CasesToInsert = new List<ImportCase>(),
                CasesToUpdate = new List<ImportCase>(),
                Errors = new List<string>()
            };

            try
            {
                // Step 1: Parse Excel file

                var excelData = ExcelCasesHelper.GetImportCasesDataFromExcelFile(filePath);

                // A null parse result is reported inside a 200 body rather than as an HTTP error,
                // matching the other failure paths of this action.
                if (excelData == null)
                {
                    result.ProcessingSuccess = false;
                    result.ErrorMessage = "Failed to parse Excel file";
                    return Ok(result);
                }

                // Step 2: Map ExcelImportCaseData to ImportCase[]
                var importedCases = excelData.Select(MapToImportCase).ToList();

                // Step 3: Validate all data
                var validationErrors = new List<ValidationError>();
                // Each failing case gets HasErrors set here; SortImportedCases reads only that
                // flag, so this loop must finish before sorting or flagged rows would land in the
                // insert or update lists.
                foreach (var importCase in importedCases)
                {
                    var validation = IsCaseDataValid(importCase);
                    if (!validation.Success)
                    {
                        importCase.HasErrors = true;
                        validationErrors.AddRange(validation.Errors);
                    }
                }
                // Step 4: Sort into Valid/Invalid categories
                result = SortImportedCases(new CaseImportData { Cases = importedCases });

                // The sorted result replaces the pre-built one, then its Errors list is
                // overwritten with one entry per validation error; a row with Id 7 lacking both
                // identifiers yields "Row 7, Column RefNum", and ProcessingSuccess is set false
                // even though sorting itself succeeded.
                if (validationErrors.Any())
                {
                    result.Errors = validationErrors.Select(e => $"Row {e.Id}, Column {e.ColumnName}").ToList();
                    result.ProcessingSuccess = false;
                }

                return Ok(result);
            }
            catch (Exception ex)
            {
                // Any exception is logged with its real message while the client only sees the
                // fixed text, again in a 200 body.
                LogError("ProcessedCases", ex.Message);
                result.ErrorMessage = "Error processing file";
                result.ProcessingSuccess = false;
                return Ok(result);
            }
        }

        /// <summary>
        /// Filters on the HasErrors flag that arrives with each posted case; IsCaseDataValid is not
        /// run again here.
        /// </summary>
        [HttpPost]
        [Route("ImportCases")]
        public async Task<ActionResult<CaseImportResponse>> ImportCases([FromBody] CaseImportRequest request)
        {
            // A null request, a null Cases list and an empty list all give the same 200 response
            // with Success false.
            if (request?.Cases == null || !request.Cases.Any())
            {
                return Ok(new CaseImportResponse
                {
                    Success = false,
                    Errors = new List<string> { "No cases to import" }
                });
            }

            try
            {
                // Step 1: Validate all cases
                var validCases = request.Cases.Where(c => !c.HasErrors).ToList();

                if (!validCases.Any())
                {
                    return Ok(new CaseImportResponse
                    {
                        Success = false,
                        Errors = new List<string> { "All cases have validation errors" }
                    });
                }
                // Step 2: Import the cases
                int userId = UserClaimsHelper.Id(User);

                // Save runs only after CreateBulkCases completes; if the service throws, Save is
                // skipped and the catch returns the exception message both as ErrorMessage and as
                // the single entry in Errors.
                var response = await _costDrvService.CreateBulkCases(validCases, userId);
                _unitOfWork.Save();

                return Ok(response);
            }
            catch (Exception ex)
            {
                LogError("ImportCases", ex.Message);
                return Ok(new CaseImportResponse
                {
                    Success = false,
                    ErrorMessage = ex.Message,
                    Errors = new List<string> { ex.Message }
                });
            }
        }

        /// <summary>
        /// Applies the same single rule as the import, letting the client recheck one edited case;
        /// a null or unreadable body gives 400.
        /// </summary>
        [HttpPost]
        [Route("CaseValidation")]
        public ActionResult<DataValidation> CaseValidation([FromBody] ImportCase importCase)
        {
            if (importCase == null)
            {
                return BadRequest();
            }
            var validationResult = IsCaseDataValid(importCase);

            return Ok(validationResult);
        }
        private CasesImportSortedData SortImportedCases(CaseImportData importedCases)
        {
            var cases = importedCases.Cases;
            var result = new CasesImportSortedData
            {
                InvalidCases = new List<ImportCase>(),
                CasesToInsert = new List<ImportCase>(),
                CasesToUpdate = new List<ImportCase>(),
                Errors = new List<string>()
            };
            try
            {
                // Each valid case with a non-empty RefNum costs one CheckIfCaseNumberExists
                // lookup; a valid case identified only by ExternalId, e.g. RefNum "" and
                // ExternalId "X1", skips the lookup and always goes to CasesToInsert.
                foreach (var importCase in cases)
                {
                    // Step 1: Sort valid from non valid
                    if (importCase.HasErrors)
                    {
                        result.InvalidCases.Add(importCase);
                    }
                    else
                    {
                        // Step 2: Sort into InsertCase(case don't exist in DB) and UpdateCase(case within same CaseNumber exists.)
                        bool caseExist = !string.IsNullOrEmpty(importCase.RefNum) && _costDrvManager.CheckIfCaseNumberExists(importCase.RefNum);
                        if (caseExist)
                            result.CasesToUpdate.Add(importCase);
                        else
                            result.CasesToInsert.Add(importCase);
                    }
                }

                result.ProcessingSuccess = true;
                return result;
            }
            catch (Exception ex)
            {
                // An exception stops the loop, so the lists keep only the cases sorted before it,
                // with ProcessingSuccess false and the exception message attached.
                result.ErrorMessage = ex.Message;
                result.ProcessingSuccess = false;
                return result;
            }
        }

        /// <summary>
        /// The only rule is that RefNum or ExternalId is non-empty; when both are missing the error
        /// is tagged with the case Id and the column name "RefNum", and Success is true exactly
        /// when no error was added.
        /// </summary>
        private DataValidation IsCaseDataValid(ImportCase importCase)
        {
            var errors = new List<ValidationError>();

            if (string.IsNullOrEmpty(importCase.RefNum) && string.IsNullOrEmpty(importCase.ExternalId))
            {
                errors.Add(new ValidationError() { Id = importCase.Id, ColumnName = "RefNum" });
            }

            var validation = new DataValidation()
            {
                Success = !errors.Any(),
                Errors = errors
            };

            return validation;
        }

        /// <summary>
        /// RefNum fills both RefNum and CaseNumber, and Description fills both Name and Note; the
        /// dates become "yyyy-MM-dd" strings, or stay null when absent; DateCreated takes the raw
        /// DateStart; Currency is fixed to "EUR"; HasErrors starts false so that only validation
        /// can set it.
        /// </summary>
        private ImportCase MapToImportCase(ExcelImportCaseData data)
        {
            var importCase = new ImportCase
            {
                Id = data.Id,
                ExternalId = data.ExternalId,

                DateStart = data.DateStart?.ToString("yyyy-MM-dd"),
                DateEnd = data.DateEnd?.ToString("yyyy-MM-dd"),

                // Identification
                RefNum = data.RefNum,
                CaseNumber = data.RefNum,

                // Description
                Name = data.Description,
                OurParties = data.OurParties,
                OppositeParties = data.OppositeParties,

                // Financial
                DisputeValue=data.DisputeValue,

                // Administrative
                Court = data.Court,
                CaseJudge = data.Judge,
                AdministrativeBody = data.AdministrativeBody,

                Note = data.Description,

                // System defaults
                DateCreated = data.DateStart,
                Currency = "EUR",
                HasErrors = false,

            };

            return importCase;
        }
      
        /// <summary>
        /// With localization code "L1" and domain "D1" the result is
        /// ContentRootPath/Data/Import/L1/Data/Company/D1/import, so callers in different domains
        /// read and write separate folders.
        /// </summary>
        private string GetImportDirectoryPath()
        {
            var location = UserClaimsHelper.Localization(User).CodeToString();
            var domain = UserClaimsHelper.Domain(User);

            string path = System.IO.Path.Combine(_hostEnvironment.ContentRootPath, "Data", "Import");
            path = Path.Combine(path, location, "Data", "Company", domain, "import");

            return path;
        }

        /// <summary>
        /// Only the message string is logged, not the stack trace; the entry is tagged with the API
        /// area, Error level and status, and the caller's username and domain.
        /// </summary>
        private void LogError(string action, string message)
        {
            string username = UserClaimsHelper.Username(User);
            string domain = UserClaimsHelper.Domain(User);

            _logger.LogError(new LogModelOut
            {
                Action = action,
                Area = (int)LogAreaType.API,
                Domain = domain,
                LogLevel = (int)LogLevel.Error,
                Message = message,
                Status = (int)LogStatusType.Error,
                UserName = username
            });
        }
    }
}
