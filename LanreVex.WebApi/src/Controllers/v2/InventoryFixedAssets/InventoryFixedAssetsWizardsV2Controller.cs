/*
 * Exposes HTTP endpoints that drive the fixed-asset count wizard steps: export, basic and advanced
 * import, fill, move to register, fill from inventory and delete. Each action first asks the
 * service whether the caller may access the feature, then loads the count record by its qid and
 * stops with NOT_FOUND if none exists. Apart from the Forbid result, failures are reported inside
 * the response body with Success false and an error code, so they travel with a normal OK status.
 * The import actions decode base64 payloads into line lists through ReadTextFileContents, and the
 * basic import also checks the semicolon count of every line before the count manager receives the
 * lines.
 */
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiLibs.Extensions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace LanreVex.WebApi.Controllers.v2.InventoryFixedAssets
{
    [SeltatixAuthorize]
    [ApiController]
    [Route("api/v2/inventory-fixed-assets/wizards")]
    public class InventoryFixedAssetsWizardsV2Controller : ControllerBase
    {
        /// <summary>
        /// Loads count headers by qid and carries out the wizard operations themselves, each
        /// returning a bool or an error message.
        /// </summary>
        private readonly ITHeFacountManager _theFaCountManager;
        /// <summary>
        /// Queried for the items of a count; items belong to a count through a matching AcKey.
        /// </summary>
        private readonly ITHeFacountItemManager _theFaCountItemManager;
        /// <summary>
        /// Used here only to produce the location part of the export.
        /// </summary>
        private readonly ITHeSetFalocationManager _tHeSetFalocationManager;
        /// <summary>
        /// Consulted at the start of every action for the access check.
        /// </summary>
        private readonly IInventoryFixedAssetsV2Service _inventoryFixedAssetsService;

        public InventoryFixedAssetsWizardsV2Controller(
            ITHeFacountManager theFaCountManager,
            ITHeFacountItemManager theFaCountItemManager,
            ITHeSetFalocationManager tHeSetFalocationManager,
            IInventoryFixedAssetsV2Service inventoryFixedAssetsService)
        {
            _theFaCountManager = theFaCountManager;
            _theFaCountItemManager = theFaCountItemManager;
            _tHeSetFalocationManager = tHeSetFalocationManager;
            _inventoryFixedAssetsService = inventoryFixedAssetsService;
        }

        /// <summary>
        /// Only existence of the count is checked here, not its lock flag.
        /// </summary>
        [HttpPost]
        [Route("export")]
        public ActionResult<InventoryFixedAssetsExportResponse> Export(InventoryFixedAssetsExportRequest dto)
        {
            if (!_inventoryFixedAssetsService.CanAccess())
            {
                return Forbid();
            }

            // SingleOrDefault gives null for no match and throws if several records share the qid.
            var ifa = _theFaCountManager.GetByQid(dto.Qid).SingleOrDefault();
            if (ifa == null)
            {
                return new InventoryFixedAssetsExportResponse { Success = false, Error = "NOT_FOUND" };
            }

            var response = new InventoryFixedAssetsExportResponse();
            // The order is fixed: location export first, count export second, and
            // ExportLiquidatedFA is passed only to the count export.
            response.ExportContent = new List<string>
            {
                _tHeSetFalocationManager.ExportContent(),
                _theFaCountManager.ExportContent(ifa, dto.ExportLiquidatedFA)
            };

            return response;
        }

        [HttpPost]
        [Route("basic-import")]
        public ActionResult<InventoryFixedAssetsBasicImportResponse> BasicImport(InventoryFixedAssetsBasicImportRequestV2 dto)
        {
            if (!_inventoryFixedAssetsService.CanAccess())
            {
                return Forbid();
            }

            var ifa = _theFaCountManager.GetByQid(dto.QId).SingleOrDefault();
            if (ifa == null)
            {
                return new InventoryFixedAssetsBasicImportResponse { Success = false, Error = "NOT_FOUND" };
            }

            // Only the exact, case-sensitive flag "T" counts as locked in this comparison.
            if (ifa.AcLocked == "T")
            {
                return new InventoryFixedAssetsBasicImportResponse { Success = false, Error = "LOCKED" };
            }

            if (dto.CheckEmptyIFA)
            {
                // Any item sharing the count's AcKey means the count already has content, so the
                // import is refused when the caller asked for an empty count.
                bool hasContent = _theFaCountItemManager.Get().Where(x => x.AcKey == ifa.AcKey).Any();
                if (hasContent)
                {
                    return new InventoryFixedAssetsBasicImportResponse { Success = false, Error = "NOT_EMPTY" };
                }
            }

            // Each input is a base64 string; an empty or missing one yields null, which passes the
            // structure check and reaches the manager as null.
            var newLocationsFileContent = ReadTextFileContents(dto.NewLocations);
            var newAssetsFileContent = ReadTextFileContents(dto.NewAssets);
            var assetsFileContent = ReadTextFileContents(dto.Assets);

            // Expected separators: one semicolon per line for new locations (two fields), two for
            // new and existing assets (three fields). Files are checked in this order and only the
            // first bad file is reported.
            var checkNewLocationsResponse = CheckBasicImportFileStructure(newLocationsFileContent, 1, "NewLocations");
            if (checkNewLocationsResponse != null)
            {
                return checkNewLocationsResponse;
            }

            var checkNewAssetsResponse = CheckBasicImportFileStructure(newAssetsFileContent, 2, "NewAssets");
            if (checkNewAssetsResponse != null)
            {
                return checkNewAssetsResponse;
            }

            var checkAssetsResponse = CheckBasicImportFileStructure(assetsFileContent, 2, "Assets");
            if (checkAssetsResponse != null)
            {
                return checkAssetsResponse;
            }

            // The manager signals failure with a non-empty message, which is passed back as
            // ErrorDetails.
            var errorMessage = _theFaCountManager.BasicImport(
                ifa,
                newLocationsFileContent,
                newAssetsFileContent,
                assetsFileContent);

            if (!string.IsNullOrEmpty(errorMessage))
            {
                return new InventoryFixedAssetsBasicImportResponse { Success = false, Error = "IMPORT_FAILED", ErrorDetails = errorMessage };
            }

            return new InventoryFixedAssetsBasicImportResponse { Success = true };
        }

        [HttpPost]
        [Route("advanced-import")]
        public ActionResult<InventoryFixedAssetsWizardResponse> AdvancedImport(InventoryFixedAssetsAdvancedImportRequest dto)
        {
            if (!_inventoryFixedAssetsService.CanAccess())
            {
                return Forbid();
            }

            var ifa = _theFaCountManager.GetByQid(dto.Qid).SingleOrDefault();
            if (ifa == null)
            {
                return new InventoryFixedAssetsWizardResponse { Success = false, Error = "NOT_FOUND" };
            }

            if (ifa.AcLocked == "T")
            {
                return new InventoryFixedAssetsWizardResponse { Success = false, Error = "LOCKED" };
            }

            if (dto.CheckEmptyIFA)
            {
                bool hasContent = _theFaCountItemManager.Get().Where(x => x.AcKey == ifa.AcKey).Any();
                if (hasContent)
                {
                    return new InventoryFixedAssetsWizardResponse { Success = false, Error = "NOT_EMPTY" };
                }
            }

            // These arrive as raw bytes; re-encoding them to base64 lets the shared decoder read
            // them. An empty array becomes an empty string and so null. No semicolon check runs on
            // this path.
            var newLocationsFileContent = ReadTextFileContents(Convert.ToBase64String(dto.NewLocations));
            var newAssetsFileContent = ReadTextFileContents(Convert.ToBase64String(dto.NewAssets));

            var result = _theFaCountManager.AdvancedImport(
                ifa,
                newLocationsFileContent,
                newAssetsFileContent);

            if (!result)
            {
                return new InventoryFixedAssetsWizardResponse { Success = false, Error = "IMPORT_FAILED" };
            }

            return new InventoryFixedAssetsWizardResponse { Success = true };
        }

        [HttpPost]
        [Route("fill")]
        public ActionResult<InventoryFixedAssetsWizardResponse> Fill(
            int qid)
        {
            if (!_inventoryFixedAssetsService.CanAccess())
            {
                return Forbid();
            }

            var ifa = _theFaCountManager.GetByQid(qid).SingleOrDefault();
            if (ifa == null)
            {
                return new InventoryFixedAssetsWizardResponse { Success = false, Error = "NOT_FOUND" };
            }

            // Lock state is read through FlagToBoolean here rather than compared with "T".
            if (ifa.AcLocked.FlagToBoolean())
            {
                return new InventoryFixedAssetsWizardResponse { Success = false, Error = "LOCKED" };
            }

            // The manager's bool from Fill becomes Success.
            var result = _theFaCountManager.Fill(ifa, UserClaimsHelper.Id(User));

            return new InventoryFixedAssetsWizardResponse { Success = result };
        }

        [HttpPost]
        [Route("move-to-register")]
        public ActionResult<InventoryFixedAssetsWizardResponse> MoveToRegister(
            InventoryFixedAssetsMoveToRegisterRequest req)
        {
            if (!_inventoryFixedAssetsService.CanAccess())
            {
                return Forbid();
            }

            var ifa = _theFaCountManager.GetByQid(req.Qid).SingleOrDefault();
            if (ifa == null)
            {
                return new InventoryFixedAssetsWizardResponse { Success = false, Error = "NOT_FOUND" };
            }

            // Registered means AcRegister is "T"; with none, the move stops with
            // NOTHING_REGISTERED.
            var numberOfRegisteredItems = _theFaCountItemManager.Get().Where(x => x.AcKey == ifa.AcKey && x.AcRegister == "T").Count();
            if (numberOfRegisteredItems == 0)
            {
                return new InventoryFixedAssetsWizardResponse { Success = false, Error = "NOTHING_REGISTERED" };
            }

            // The date check is skipped when FillActivationDates is set, because the next step is
            // asked to fill empty dates from the count's AdDate. Only new-type items (AcType "N")
            // with a null AdDateAct count, and the first such inventory number is fetched.
            if (req.CheckActivationDates && !req.FillActivationDates)
            {
                var issue = _theFaCountItemManager.Get().Where(x => x.AcKey == ifa.AcKey &&
                    x.AcRegister == "T" &&
                    x.AcType == "N" &&
                    x.AdDateAct == null).Select(x => x.AcInventNum).FirstOrDefault();

                if (!string.IsNullOrEmpty(issue))
                {
                    return new InventoryFixedAssetsWizardResponse { Success = false, Error = "EMPTY_DATES" };
                }
            }

            if (req.FillActivationDates)
            {
                // Runs before the missing-field check and the move, so any dates it writes are
                // already in place when MoveToRegister runs.
                _theFaCountItemManager.FillEmptyActivationDates(ifa.AcKey, ifa.AdDate);
            }

            if (req.CheckMissingFields)
            {
                // Each field gets its own query, returning the inventory number of the first
                // registered new-type item whose field equals an empty string.
                var deprecGroupIssue = _theFaCountItemManager.Get().Where(x => x.AcKey == ifa.AcKey &&
                    x.AcRegister == "T" &&
                    x.AcType == "N" &&
                    x.AcDeprecGrp == string.Empty).Select(x => x.AcInventNum).FirstOrDefault();

                var classifIssue = _theFaCountItemManager.Get().Where(x => x.AcKey == ifa.AcKey &&
                    x.AcRegister == "T" &&
                    x.AcType == "N" &&
                    x.AcClassif == string.Empty).Select(x => x.AcInventNum).FirstOrDefault();

                var setOfIssue = _theFaCountItemManager.Get().Where(x => x.AcKey == ifa.AcKey &&
                    x.AcRegister == "T" &&
                    x.AcType == "N" &&
                    x.AcSetOf == string.Empty).Select(x => x.AcInventNum).FirstOrDefault();

                // Built up front but returned only if at least one key was added; each key maps to
                // one example inventory number, e.g. {"CLASSIF": "0042"} when only the
                // classification is missing on item 0042.
                var response = new InventoryFixedAssetsWizardResponse { Success = false, Error = "MISSING_FIELDS", Errors = new Dictionary<string, string>() };
                if (!string.IsNullOrEmpty(deprecGroupIssue))
                {
                    response.Errors.Add("DEPREC_GRP", deprecGroupIssue);
                }
                if (!string.IsNullOrEmpty(classifIssue))
                {
                    response.Errors.Add("CLASSIF", classifIssue);
                }
                if (!string.IsNullOrEmpty(setOfIssue))
                {
                    response.Errors.Add("SET_OF", setOfIssue);
                }
                if (response.Errors.Any())
                {
                    return response;
                }
            }

            // First and last inventory numbers in the order GetItemsByAcKey yields them; both are
            // null when the query returns no items. They are handed to the manager together with
            // the count.
            var itemsQuery = _theFaCountItemManager.GetItemsByAcKey(ifa.AcKey);
            var firstItem = itemsQuery.Select(x => x.AcInventNum).FirstOrDefault();
            var lastItem = itemsQuery.Select(x => x.AcInventNum).LastOrDefault();

            if (_theFaCountManager.MoveToRegister(ifa, firstItem, lastItem))
            {
                return new InventoryFixedAssetsWizardResponse { Success = true };
            }

            return new InventoryFixedAssetsWizardResponse { Success = false, Error = "NOT_MOVED" };
        }

        [HttpPost]
        [Route("fill-fa-from-inventory")]
        public ActionResult<InventoryFixedAssetsWizardResponse> FillFAFromInventory(int qid, bool deptCostDrv = false)
        {
            if (!_inventoryFixedAssetsService.CanAccess())
            {
                return Forbid();
            }

            var ifa = _theFaCountManager.GetByQid(qid).SingleOrDefault();
            if (ifa == null)
            {
                return new InventoryFixedAssetsWizardResponse { Success = false, Error = "NOT_FOUND" };
            }

            // deptCostDrv, false unless given, selects which manager fill runs; that method's bool
            // becomes Success.
            return new InventoryFixedAssetsWizardResponse { Success = deptCostDrv ? _theFaCountManager.FillFAFromInventoryWithDeptCostDrv(ifa) : _theFaCountManager.FillFAFromInventory(ifa) };
        }

        [HttpDelete]
        [Route("delete-inventory")]
        public ActionResult<InventoryFixedAssetsWizardResponse> DeleteInventory(int qid)
        {
            if (!_inventoryFixedAssetsService.CanAccess())
            {
                return Forbid();
            }

            var ifa = _theFaCountManager.GetByQid(qid).SingleOrDefault();
            if (ifa == null)
            {
                return new InventoryFixedAssetsWizardResponse { Success = false, Error = "NOT_FOUND" };
            }

            // The manager's result is passed straight through as Success.
            return new InventoryFixedAssetsWizardResponse { Success = _theFaCountManager.DeleteInventory(ifa) };
        }

        /// <summary>
        /// Decodes base64 text and splits it into lines. Null comes back both for empty input and
        /// for a read failure, so callers cannot tell those cases apart from the return value.
        /// </summary>
        private List<string> ReadTextFileContents(string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                return null;
            }

            // A FormatException from malformed base64 is raised here, outside the try block, and
            // reaches the calling action.
            var contentBytes = Convert.FromBase64String(content);

            var sl = new List<string>();
            try
            {
                // StreamReader defaults to UTF-8 and honours a byte-order mark; ReadLine splits on
                // \n, \r or \r\n and drops the terminator, and a final line break adds no empty
                // line.
                using (var stream = new MemoryStream(contentBytes))
                using (var reader = new StreamReader(stream))
                {
                    string? line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        sl.Add(line);
                    }
                }
            }
            catch
            {
                return null;
            }

            return sl;
        }

        /// <summary>
        /// Returns a ready error response for the first line whose semicolon count differs from
        /// check, or null when every line matches or there are no lines.
        /// </summary>
        private InventoryFixedAssetsBasicImportResponse CheckBasicImportFileStructure(List<string> sl, int check, string filename)
        {
            if (sl == null || sl.IsNullOrEmpty()) return null;

            for (var i = 0; i < sl.Count; i++)
            {
                var countSemicolons = 0;
                var row = sl[i];

                foreach (var c in row)
                {
                    if (c == ';') countSemicolons++;
                }

                if (countSemicolons != check)
                {
                    //error wrong file structure
                    return new InventoryFixedAssetsBasicImportResponse { Success = false, Error = "FILE_STRUCTURE", FileError = new InventoryFixedAssetsImportFileError() { Filename = filename, Line = i + 1, Row = row } };
                }
            }

            return null;
        }
    }
}
