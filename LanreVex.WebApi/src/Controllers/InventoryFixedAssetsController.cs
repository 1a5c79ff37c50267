/*
 * Exposes an authorized HTTP API over fixed-asset count documents (header rows from
 * _theFaCountManager) and their item rows (from _theFaCountItemManager), which are linked by AcKey
 * and found by AnQid. Endpoints cover listing and reading headers, creating, updating, deleting
 * and locking them, exporting and importing text files, and several bulk operations that are
 * handed to the managers whole. Create, update, delete, confirm and add-fixed-asset stage changes
 * through a manager and then call _unitOfWork.Save; the bulk endpoints make no Save call of their
 * own. The lock flag AcLocked is shown to clients as Status: "T" maps to "P" and every other value
 * maps to "N".
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.IdentityModel.Tokens;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Extensions;

namespace LanreVex.WebApi.Controllers
{
    /// <summary>
    /// Every action needs an authenticated caller, because User.Id() supplies the insert and change
    /// user stamped on new and changed rows.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/v1/inventory-fixed-assets")]
    public class InventoryFixedAssetsController : ControllerBase
    {
        /// <summary>
        /// Serves header rows: listing, lookup by AnQid, create and update, and the export, import,
        /// fill and register operations.
        /// </summary>
        private readonly ITHeFacountManager _theFaCountManager;
        /// <summary>
        /// Serves item rows, which belong to a header through a shared AcKey.
        /// </summary>
        private readonly ITHeFacountItemManager _theFaCountItemManager;
        private readonly IUnitOfWork _unitOfWork;
        /// <summary>
        /// Used only by FindFixedAssets to search the asset list.
        /// </summary>
        private readonly ITHeFaManager _fixedAssetsManager;
        /// <summary>
        /// Used only by FindFixedAssetLocations for the location lookup.
        /// </summary>
        private readonly IVheSetFalocationManager _vheSetFalocationManager;
        /// <summary>
        /// Used only by Export, to produce the locations part of the export.
        /// </summary>
        private readonly ITHeSetFalocationManager _tHeSetFalocationManager;

        public InventoryFixedAssetsController(
            ITHeFacountManager theFaCountManager,
            ITHeFacountItemManager theFaItemManager,
            IUnitOfWork unitOfWork,
            ITHeFaManager fixedAssetsManager,
            IVheSetFalocationManager vheSetFalocationManager,
            ITHeSetFalocationManager tHeSetFalocationManager
            )
        {
            _theFaCountManager = theFaCountManager;
            // The parameter theFaItemManager is stored in _theFaCountItemManager.
            _theFaCountItemManager = theFaItemManager;
            _unitOfWork = unitOfWork;
            _fixedAssetsManager = fixedAssetsManager;
            _vheSetFalocationManager = vheSetFalocationManager;
            _tHeSetFalocationManager = tHeSetFalocationManager;
        }

        [HttpPost]
        [Route("get-list")]
        public PagedResult<InventoryFixedAssetsPagedResult> GetList(InventoryFixedAssetsPagedRequest request)
        {
            var items = _theFaCountManager.Get();

            // The keyword filter is a substring match on AcKey only.
            if (!string.IsNullOrEmpty(request.Keywords) && request.Keywords.Length > 0)
            {
                items = items.Where(x => x.AcKey.Contains(request.Keywords));
            }

            if (!string.IsNullOrEmpty(request.DocType))
            {
                items = items.Where(x => x.AcDocType == request.DocType);
            }

            // The helper applies the date range according to ItemsDisplayType, and the rows are
            // then projected; DocTypeName is filled with the raw AcDocType code.
            var records = InventoryFixedAssetsHelper.DateFilter(items, request.ItemsDisplayType, request.DateFrom, request.DateTo)
                .Select(x => new InventoryFixedAssetsPagedResult
                {
                    Qid = x.AnQid,
                    AcKey = x.AcKey,
                    AcKeyView = x.AcKeyView,
                    DocType = x.AcDocType,
                    DocTypeName = x.AcDocType,
                    Date = x.AdDate,
                    Type = x.AcType,
                    Status = x.AcLocked == "T" ? "P" : "N"
                });

            // TotalItems is counted on the filtered sequence before Paginate, so it is the number
            // of all matches and not the size of the returned page.
            return new PagedResult<InventoryFixedAssetsPagedResult>
            {
                TotalItems = records.Count(),
                Items = records.Paginate(request)
            };
        }

        [HttpGet]
        [Route("get")]
        public InventoryFixedAssetsModel GetList(string acKey)
        {
            // The projection runs first and the AcKey filter is applied to the projected rows; if
            // no header has that key the action returns null.
            var item = _theFaCountManager.Get().Select(x => new InventoryFixedAssetsModel
            {
                QId = x.AnQid,
                AcKey = x.AcKey,
                AcKeyView = x.AcKeyView,
                DocType = x.AcDocType,
                DocTypeName = x.AcDocType,
                Date = x.AdDate,
                Type = x.AcType,
                Clerk1 = x.AnClerk1,
                Clerk2 = x.AnClerk2,
                Clerk3 = x.AnClerk3,
                Status = x.AcLocked == "T" ? "P" : "N"
            }).FirstOrDefault(x => x.AcKey == acKey);

            return item;
        }

        [HttpPost]
        [Route("create")]
        public InventoryFixedAssetsModel Create(InventoryFixedAssetsUpdateModel data)
        {
            // AnQid, AcKey and AcKeyView are not set here; the response reads them from the entity
            // after Create and Save. Status "P" stores "T" and any other value stores "F", so a
            // client that sends "N" gets "F", which reads back as "N". Missing clerks are stored
            // as 0.
            var model = new THeFacount
            {
                AdTimeIns = DateTime.Now,
                AdTimeChg = DateTime.Now,
                AnUserIns = User.Id(),
                AnUserChg = User.Id(),
                AdDate = data.Date,
                AcLocked = data.Status == "P" ? "T" : "F",
                AcType = data.Type!,
                AcDocType = data.DocType,
                AnClerk1 = data.Clerk1.GetValueOrDefault(),
                AnClerk2 = data.Clerk2.GetValueOrDefault(),
                AnClerk3 = data.Clerk3.GetValueOrDefault()
            };

            model = _theFaCountManager.Create(model);

            // Save runs before the response is built, so any values filled in on save are already
            // on model.
            _unitOfWork.Save();

            return new InventoryFixedAssetsModel
            {
                QId = model.AnQid,
                AcKey = model.AcKey,
                AcKeyView = model.AcKeyView,
                DocType = model.AcDocType,
                DocTypeName = model.AcDocType,
                Date = model.AdDate,
                Type = model.AcType,
                Clerk1 = model.AnClerk1,
                Clerk2 = model.AnClerk2,
                Clerk3 = model.AnClerk3,
                Status = model.AcLocked == "T" ? "P" : "N"
            };
        }

        [HttpPost]
        [Route("update")]
        public InventoryFixedAssetsModel Update(InventoryFixedAssetsUpdateModel data)
        {
            // Without a Qid there is nothing to find, and the caller gets null rather than an
            // error.
            if (!data.Qid.HasValue)
            {
                return null;
            }

            // SingleOrDefault returns null when no header matches and throws if more than one row
            // shares the Qid.
            var model = _theFaCountManager.GetByQid(data.Qid.GetValueOrDefault()).SingleOrDefault();
            if (model == null)
            {
                return null;
            }

            // Only the lock flag, type and clerks change; Date, DocType and the key keep their
            // stored values. The status mapping is the same as in Create.
            model.AcLocked = data.Status == "P" ? "T" : "F";
            model.AcType = data.Type;
            model.AnClerk1 = data.Clerk1.GetValueOrDefault();
            model.AnClerk2 = data.Clerk2.GetValueOrDefault();
            model.AnClerk3 = data.Clerk3.GetValueOrDefault();

            model = _theFaCountManager.Update(model);

            // Item handling is update-only. Listed Qids with no stored row are ignored, stored
            // items that are not listed stay untouched, and nothing is created.
            if (data.Items != null)
            {
                var modelItemIds = data.Items.Select(x => x.Qid).ToList();
                var modelItems = _theFaCountItemManager.Get().Where(x => modelItemIds.Contains(x.AnQid)).ToList();

                foreach (var entity in modelItems)
                {
                    // When the list repeats a Qid, the first entry with that Qid is the one
                    // applied.
                    var item = data.Items.FirstOrDefault(x => x.Qid == entity.AnQid);

                    _theFaCountItemManager.Update(entity, item, User.Id());
                }

            }

            // A single Save follows both the header change and all item changes.
            _unitOfWork.Save();

            return new InventoryFixedAssetsModel
            {
                QId = model.AnQid,
                AcKey = model.AcKey,
                AcKeyView = model.AcKeyView,
                DocType = model.AcDocType,
                DocTypeName = model.AcDocType,
                Date = model.AdDate,
                Type = model.AcType,
                Clerk1 = model.AnClerk1,
                Clerk2 = model.AnClerk2,
                Clerk3 = model.AnClerk3,
                Status = model.AcLocked == "T" ? "P" : "N"
            };
        }

        [HttpPost]
        [Route("delete")]
        public CanDeleteResponse Delete(InventoryFixedAssetsDeleteRequest req)
        {
            // A missing AcKey is reported through ShowError rather than as an exception.
            if (string.IsNullOrEmpty(req.AcKey))
            {
                return new CanDeleteResponse { ShowError = true };
            }

            // With AnNo, only the one item matching the key and inventory number is removed.
            // Without AnNo, the header found by AcKey is removed instead.
            if (!string.IsNullOrEmpty(req.AnNo))
            {
                var item = _theFaCountItemManager.GetInventoryItem(req.AcKey, req.AnNo).FirstOrDefault();
                if (item == null)
                {
                    return new CanDeleteResponse { ShowError = true };
                }

                _theFaCountItemManager.Remove(item);

                _unitOfWork.Save();

                return new CanDeleteResponse { ShowError = false };
            }
            else
            {
                // If several headers share the key, FirstOrDefault removes just one of them.
                var model = _theFaCountManager.Get().Where(x => x.AcKey == req.AcKey).FirstOrDefault();
                if (model == null)
                {
                    return new CanDeleteResponse { ShowError = true };
                }

                _theFaCountManager.Remove(model);
                
                _unitOfWork.Save();

                return new CanDeleteResponse { ShowError = false };
            }
        }

        [HttpPost]
        [Route("confirm")]
        public bool Confirm(int qid)
        {
            // Returns false when no header has the qid. Otherwise the header is locked even if it
            // already is, and the lock is saved.
            var model = _theFaCountManager.GetByQid(qid).SingleOrDefault();
            if (model == null)
            {
                return false;
            }

            model.AcLocked = "T";
            model = _theFaCountManager.Update(model);

            _unitOfWork.Save();

            return true;
        }

        [HttpGet]
        [Route("status")]
        public string Status(int qid)
        {
            // Returns null when no header matches or when its AcLocked value is empty. Otherwise
            // "T" maps to "P" and anything else maps to "N".
            var status = _theFaCountManager.GetByQid(qid).Select(x => x.AcLocked).SingleOrDefault();
            if (string.IsNullOrEmpty(status))
            {
                return null;
            }

            return status == "T" ? "P" : "N";
        }

        [HttpPost]
        [Route("export")]
        public InventoryFixedAssetsExportResponse Export(InventoryFixedAssetsExportRequest dto)
        {
            // A missing header gives Success false with error "NOT_FOUND" and no content.
            var ifa = _theFaCountManager.GetByQid(dto.Qid).SingleOrDefault();
            if (ifa == null)
            {
                return new InventoryFixedAssetsExportResponse
                {
                    Success = false,
                    Error = "NOT_FOUND",
                };
            }

            var exportedFile = new InventoryFixedAssetsExportResponse();
            exportedFile.Success = true;
            // The content list has a fixed order: index 0 holds the location export and index 1
            // holds this document's export. ExportLiquidatedFA is passed on to the document
            // export.
            exportedFile.ExportContent = new List<string>() { _tHeSetFalocationManager.ExportContent(), _theFaCountManager.ExportContent(ifa, dto.ExportLiquidatedFA)};
            return exportedFile;
        }

        [HttpPost]
        [Route("basic-import")]
        public InventoryFixedAssetsBasicImportResponse BasicImport(InventoryFixedAssetsBasicImportRequest dto)
        {
            // The guards run in a fixed order and the first failure is returned: NOT_FOUND, then
            // LOCKED (when AcLocked is "T"), then NOT_EMPTY when CheckEmptyIFA is set and the
            // header already has items, then FILE_STRUCTURE for each file in turn.
            var ifa = _theFaCountManager.GetByQid(dto.Qid).SingleOrDefault();
            if (ifa == null)
            {
                return new InventoryFixedAssetsBasicImportResponse
                {
                    Success = false,
                    Error = "NOT_FOUND"
                };
            }

            if (ifa.AcLocked == "T")
            {
                return new InventoryFixedAssetsBasicImportResponse
                {
                    Success = false,
                    Error = "LOCKED"
                };
            }

            if (dto.CheckEmptyIFA)
            {
                var hasItems = _theFaCountItemManager.Get().Where(x => x.AcKey == ifa.AcKey).Any();
                if (hasItems)
                {
                    return new InventoryFixedAssetsBasicImportResponse
                    {
                        Success = false,
                        Error = "NOT_EMPTY"
                    };
                }
            }

            // Each list is null when its upload is missing, empty or unreadable. A null list
            // passes the structure check and reaches the manager as null.
            var NewLocations = ReadTextFileContents(dto.NewLocations);
            var NewAssets = ReadTextFileContents(dto.NewAssets);
            var Assets = ReadTextFileContents(dto.Assets);

            // Locations need exactly one ';' per line (two fields) and both asset files need
            // exactly two (three fields). For example, "L1;Hall" passes for NewLocations and
            // "A1;Desk;2" passes for NewAssets.
            var newLocationsFileStructureProblem = CheckBasicImportFileStructure(NewLocations, 1, "NewLocations");
            if (newLocationsFileStructureProblem != null)
            {
                return newLocationsFileStructureProblem;
            }

            var newAssetFileStructureProblem = CheckBasicImportFileStructure(NewAssets, 2, "NewAssets");
            if (newAssetFileStructureProblem != null)
            {
                return newAssetFileStructureProblem;
            }

            var assetsFileStructureProblem = CheckBasicImportFileStructure(Assets, 2, "Assets");
            if (assetsFileStructureProblem != null)
            {
                return assetsFileStructureProblem;
            }

            // The manager reports failure as a non-empty message. That message is passed back as
            // ErrorDetails under "IMPORT_FAILED".
            var error = _theFaCountManager.BasicImport(ifa, NewLocations, NewAssets, Assets);
            if (!string.IsNullOrEmpty(error))
            {
                return new InventoryFixedAssetsBasicImportResponse
                {
                    Success = false,
                    Error = "IMPORT_FAILED",
                    ErrorDetails = error
                };
            }

            return new InventoryFixedAssetsBasicImportResponse
            {
                Success = true
            };
        }

        [HttpPost]
        [Route("advanced-import")]
        public InventoryFixedAssetsBasicImportResponse AdvancedImport(InventoryFixedAssetsAdvancedImportRequest dto)
        {
            // The guards are the same as in BasicImport, but only two files are read, no structure
            // check runs, and the manager returns a bool, so a failure carries no details.
            var ifa = _theFaCountManager.GetByQid(dto.Qid).SingleOrDefault();
            if (ifa == null)
            {
                return new InventoryFixedAssetsBasicImportResponse
                {
                    Success = false,
                    Error = "NOT_FOUND"
                };
            }

            if (ifa.AcLocked == "T")
            {
                return new InventoryFixedAssetsBasicImportResponse
                {
                    Success = false,
                    Error = "LOCKED"
                };
            }

            if (dto.CheckEmptyIFA)
            {
                var hasItems = _theFaCountItemManager.Get().Where(x => x.AcKey == ifa.AcKey).Any();
                if (hasItems)
                {
                    return new InventoryFixedAssetsBasicImportResponse
                    {
                        Success = false,
                        Error = "NOT_EMPTY"
                    };
                }
            }

            var newLocations = ReadTextFileContents(dto.NewLocations);
            var newAssets = ReadTextFileContents(dto.NewAssets);

            var success = _theFaCountManager.AdvancedImport(ifa, newLocations, newAssets);
            if (!success)
            {
                return new InventoryFixedAssetsBasicImportResponse
                {
                    Success = false,
                    Error = "IMPORT_FAILED"
                };
            }

            return new InventoryFixedAssetsBasicImportResponse
            {
                Success = true
            };
        }

        [HttpPost]
        [Route("fill")]
        public bool Fill(int qid)
        {
            // Returns false when the header is missing. Otherwise the result of the manager's Fill
            // is returned, with the caller's user id passed along.
            var ifa = _theFaCountManager.GetByQid(qid).SingleOrDefault();
            if (ifa == null)
            {
                return false;
            }

            return _theFaCountManager.Fill(ifa, User.Id());
        }

        [HttpPost]
        [Route("move-to-register")]
        public InventoryFixedAssetsMoveToRegisterResponse MoveToRegister(InventoryFixedAssetsMoveToRegisterRequest req)
        {
            var ifa = _theFaCountManager.GetByQid(req.Qid).SingleOrDefault();
            if (ifa == null)
            {
                return new InventoryFixedAssetsMoveToRegisterResponse
                {
                    Success = false,
                    Error = "NOT_FOUND",
                };
            }

            // At least one item of this header must have AcRegister "T". If none does, the move
            // stops with "NOTHING_REGISTERED".
            var registeredItemsCount = _theFaCountItemManager.Get()
                .Where(x => x.AcKey == ifa.AcKey && x.AcRegister == "T").Count();

            if (registeredItemsCount == 0)
            {
                return new InventoryFixedAssetsMoveToRegisterResponse
                {
                    Success = false,
                    Error = "NOTHING_REGISTERED",
                };
            }

            // The date check runs only when dates are not being filled. It finds the first
            // registered item of type "N" with no AdDateAct, and finding one stops the move with
            // "EMPTY_DATES".
            if (req.CheckActivationDates && !req.FillActivationDates)
            {
                var notAddedItem = _theFaCountItemManager.Get()
                    .Where(x => x.AcKey == ifa.AcKey && x.AcRegister == "T" && x.AcType == "N" && x.AdDateAct == null)
                    .Select(x => x.AcInventNum)
                    .FirstOrDefault();
                
                if (!string.IsNullOrEmpty(notAddedItem))
                {
                    return new InventoryFixedAssetsMoveToRegisterResponse
                    {
                        Success = false,
                        Error = "EMPTY_DATES",
                    };
                }
            }

            if (req.FillActivationDates)
            {
                // Empty activation dates of this header's items are filled using the header's own
                // AdDate.
                _theFaCountItemManager.FillEmptyActivationDates(ifa.AcKey, ifa.AdDate);
            }

            if (req.CheckMissingFields)
            {
                // Each query returns the inventory number of the first registered "N" item whose
                // field equals the empty string.
                var missingDeprecGrp = _theFaCountItemManager.Get().Where(x => x.AcKey == ifa.AcKey && x.AcRegister == "T" && x.AcType == "N" && x.AcDeprecGrp == string.Empty).Select(x => x.AcInventNum).FirstOrDefault();
                var missingClassif = _theFaCountItemManager.Get().Where(x => x.AcKey == ifa.AcKey && x.AcRegister == "T" && x.AcType == "N" && x.AcClassif == string.Empty).Select(x => x.AcInventNum).FirstOrDefault();
                var missingSetOf = _theFaCountItemManager.Get().Where(x => x.AcKey == ifa.AcKey && x.AcRegister == "T" && x.AcType == "N" && x.AcSetOf == string.Empty).Select(x => x.AcInventNum).FirstOrDefault();

                // The result is returned only if at least one field is missing. For example, if
                // asset 0007 lacks a depreciation group, Errors holds { DEPREC_GRP: "0007" } and
                // the move stops.
                var result = new InventoryFixedAssetsMoveToRegisterResponse
                {
                    Success = false,
                    Error = "MISSING_FIELDS",
                    Errors = new Dictionary<string, string>()
                };

                if (!string.IsNullOrEmpty(missingDeprecGrp))
                {
                    result.Errors.Add("DEPREC_GRP", missingDeprecGrp);
                }

                if (!string.IsNullOrEmpty(missingClassif))
                {
                    result.Errors.Add("CLASSIF", missingClassif);
                }

                if (!string.IsNullOrEmpty(missingSetOf))
                {
                    result.Errors.Add("SET_OF", missingSetOf);
                }

                if (result.Errors.Any())
                {
                    return result;
                }
            }

            // The inventory numbers of the first and last items, in the order the manager returns
            // them, give the range passed to MoveToRegister. With no items, both values are null.
            var items = _theFaCountItemManager.GetItemsByAcKey(ifa.AcKey);
            var first = items.Select(x => x.AcInventNum).FirstOrDefault();
            var last = items.Select(x => x.AcInventNum).LastOrDefault();

            var success = _theFaCountManager.MoveToRegister(ifa, first, last);
            if (!success)
            {
                return new InventoryFixedAssetsMoveToRegisterResponse
                {
                    Success = false,
                    Error = "NOT_MOVED"
                };
            }
            
            return new InventoryFixedAssetsMoveToRegisterResponse
            {
                Success = true
            };
        }

        [HttpPost]
        [Route("fill-fa-from-inventory")]
        public bool FillFAFromInventory(int qid, bool deptCostDrv = false)
        {
            var ifa = _theFaCountManager.GetByQid(qid).SingleOrDefault();
            if (ifa == null)
            {
                return false;
            }

            // deptCostDrv picks the manager variant that also handles department and cost-driver
            // data. Both variants return the manager's result unchanged.
            if (deptCostDrv)
            {
                return _theFaCountManager.FillFAFromInventoryWithDeptCostDrv(ifa);
            }

            return _theFaCountManager.FillFAFromInventory(ifa);
        }

        [HttpPost]
        [Route("delete-inventory")]
        public bool DeleteInventory(int qid)
        {
            // Returns false for an unknown qid. Otherwise deletion is left entirely to the
            // manager, and nothing is saved here.
            var ifa = _theFaCountManager.GetByQid(qid).SingleOrDefault();
            if (ifa == null)
            {
                return false;
            }

            return _theFaCountManager.DeleteInventory(ifa);
        }

        [HttpGet]
        [Route("get-idents")]
        public List<InventoryFixedAssetsItemModel> GetInventoryFixedAssetsIdents(string acKey)
        {
            var items = _theFaCountItemManager.GetItemsByAcKey(acKey);
            // AnNo carries the inventory number, and Register is true only when AcRegister is "T".
            var itemModels = items.Select(x => new InventoryFixedAssetsItemModel
            {
                Qid = x.AnQid,
                AcKey = x.AcKey,
                AnNo = x.AcInventNum,
                Name = x.AcName,
                Type = x.AcType,
                Qty = x.AnQty,
                Note = x.AcNote,
                LocationId = x.AcLocId,
                Register = x.AcRegister == "T",
                DeprecGrp = x.AcDeprecGrp,
                Classif = x.AcClassif,
                SetOf = x.AcSetOf,
            }).ToList();

            return itemModels;
        }

        [HttpGet]
        [Route("find-fixed-assets")]
        public List<InventoryFixedAssetsItemModel> FindFixedAssets(string searchTerm = "")
        {
            // Only assets with AcType "O" are offered.
            var query = _fixedAssetsManager.Get().Where(x => x.AcType == "O");

            if (!string.IsNullOrEmpty(searchTerm))
            {
                // Both the term and the fields are lower-cased, so the match ignores case. It is a
                // substring match on the name or the inventory number.
                var search = searchTerm.ToLower();

                query = query.Where(x => x.AcName.ToLower().Contains(search) || x.AcInventNum.ToLower().Contains(search));
            }

            // Take runs before the projection, so at most TypeaheadHelper.MaxFilterTake rows are
            // read. An empty term returns the first rows up to that cap.
            var models = query.Take(TypeaheadHelper.MaxFilterTake).Select(x => new InventoryFixedAssetsItemModel
            {
                AnNo = x.AcInventNum,
                Name = x.AcName,
                Qty = x.AnQty
            }).ToList();

            return models;
        }

        [HttpGet]
        [Route("find-fixed-asset-locations")]
        public List<FixedAssetLocationItemModel> FindFixedAssetLocations(string searchTerm = "")
        {
            // Only locations with Acactive "T" are offered. The search and the cap work as in
            // FindFixedAssets, here on the name or location id.
            var query = _vheSetFalocationManager.Get().Where(x => x.Acactive == "T");

            if (!string.IsNullOrEmpty(searchTerm))
            {
                var search = searchTerm.ToLower();

                query = query.Where(x => x.AcName.ToLower().Contains(search) || x.AcLocId.ToLower().Contains(search));
            }

            var models = query.Take(TypeaheadHelper.MaxFilterTake).Select(x => new FixedAssetLocationItemModel
            {
                LocId = x.AcLocId,
                Name = x.AcName,
                Company = x.Accompany,
                Department = x.AcDept,
                CostDrv = x.AcCostDrv,
            }).ToList();

            return models;
        }

        [HttpPost]
        [Route("add-fixed-asset")]
        public InventoryFixedAssetsItemModel AddFixedAsset(InventoryFixedAssetsItemModel faDto)
        {
            // New items are always marked as registered ("T"). DeprecGrp, Classif and SetOf from
            // the DTO are not copied onto the entity.
            var model = new THeFacountItem
            {
                AcKey = faDto.AcKey,
                AcNote = faDto.Note,
                AcName = faDto.Name,
                AcLocId = faDto.LocationId,
                AcType = faDto.Type,
                AnQty = faDto.Qty,
                AcInventNum = faDto.AnNo,
                AcRegister = "T",
                AnUserIns = User.Id(),
                AnUserChg = User.Id(),
                AdTimeIns = DateTime.Now,
                AdTimeChg = DateTime.Now,
            };

            model = _theFaCountItemManager.Create(model);

            _unitOfWork.Save();

            // The generated Qid is written back onto the incoming DTO, which is then returned as
            // the response.
            faDto.Qid = model.AnQid;

            return faDto;
        }

        private List<string> ReadTextFileContents(byte[] fileBytes)
        {
            // A null, empty or unreadable upload gives null, and the import actions treat null the
            // same as a missing file.
            if (fileBytes == null || fileBytes.Length == 0)
            {
                return null;
            }

            var lines = new List<string>();

            try
            {
                // StreamReader uses its default UTF-8 decoding with byte-order-mark detection.
                // ReadLine splits on "\r\n", "\n" or "\r", and a trailing line break adds no empty
                // last line.
                using (var memoryStream = new MemoryStream(fileBytes))
                using (var streamReader = new StreamReader(memoryStream))
                {
                    string line;
                    while ((line = streamReader.ReadLine()) != null)
                    {
                        lines.Add(line);
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }

            return lines;
        }

        private InventoryFixedAssetsBasicImportResponse CheckBasicImportFileStructure(List<string> sl, int check, string filename)
        {
            // A null or empty list counts as valid, so a missing file is never rejected here.
            if (sl == null || sl.IsNullOrEmpty())
            {
                return null;
            }

            for (int i = 0; i < sl.Count; i++)
            {
                // Every ';' on the line is counted, including any inside field text. An empty line
                // has a count of 0 and therefore fails when two fields or more are expected.
                int count = 0;
                string sR = sl[i];
                for (int j = 0; j < sR.Length; j++)
                {
                    char chr = sR[j];
                    if (chr == ';')
                    {
                        count++;
                    }
                }

                if (count != check)
                {
                    return new InventoryFixedAssetsBasicImportResponse()
                    {
                        Success = false,
                        Error = "FILE_STRUCTURE",
                        FileError = new InventoryFixedAssetsImportFileError()
                        {
                            Filename = filename,
                            Line = i + 1,
                            Row = sR,
                        }
                    };
                }
            }
            return null;
        }
    }
}
