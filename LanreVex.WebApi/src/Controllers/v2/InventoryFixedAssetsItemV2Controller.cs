/*
 * Exposes HTTP endpoints to list, search, add, update, delete and validate the item rows of a
 * fixed-asset inventory count. Each action first asks the service's CanAccess and returns Forbid
 * when it fails. Add and update both run ValidateItem, which rejects a row when another row with
 * the same count key, inventory number and location exists; update excludes its own row by id. Add
 * and delete persist through the unit of work after the change, and the returned rows are mapped
 * to the v2 item contract with AutoMapper.
 */
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Controllers.v2
{
    /// <summary>
    /// The ApiController attribute makes the complex DTO parameters of the POST and PUT actions
    /// bind from the request body.
    /// </summary>
    [SeltatixAuthorize]
    [ApiController]
    [Route("api/v2/inventory-fixed-assets/item")]
    public class InventoryFixedAssetsItemV2Controller : ControllerBase
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        /// <summary>
        /// Listing, lookup, update and delete of count rows go through this manager, while adding
        /// goes through the service.
        /// </summary>
        private readonly ITHeFacountItemManager _theFaCountItemManager;
        /// <summary>
        /// The fixed-asset register that FindItem searches, as opposed to the rows of a count.
        /// </summary>
        private readonly ITHeFaManager _fixedAssetsManager;
        private readonly IInventoryFixedAssetsV2Service _inventoryFixedAssetsService;

        public InventoryFixedAssetsItemV2Controller(IMapper mapper,
            ITHeFacountItemManager theFaItemManager,
            IUnitOfWork unitOfWork,
            ITHeFaManager fixedAssetsManager,
            IInventoryFixedAssetsV2Service inventoryFixedAssetsService)
        {
            _mapper = mapper;
            _unitOfWork = unitOfWork;
            _theFaCountItemManager = theFaItemManager;
            _fixedAssetsManager = fixedAssetsManager;
            _inventoryFixedAssetsService = inventoryFixedAssetsService;
        }

        /// <summary>
        /// Returns every count row for acKey, with SortBy applied only when sortColumn is given;
        /// otherwise the rows keep the manager's order.
        /// </summary>
        [HttpGet("list")]
        public ActionResult<List<InventoryFixedAssetsItemV2>> GetItems(string acKey, string? sortColumn = null, string? sortOrder = null)
        {
            // Every endpoint checks service-level access in addition to the SeltatixAuthorize attribute
            // on the class.
            if (!_inventoryFixedAssetsService.CanAccess())
            {
                return Forbid();
            }

            var items = _theFaCountItemManager.GetItemsByAcKey(acKey)
                .Include(x => x.LocationNavigation);

            var sortedItems = sortColumn == null ? items : items.SortBy(sortColumn, sortOrder);

            // ProjectTo turns the mapping into the query's select, and ToList runs it.
            return _mapper.ProjectTo<InventoryFixedAssetsItemV2>(sortedItems).ToList();
        }

        /// <summary>
        /// Typeahead search over the register that offers only assets whose AcType is "O", with at
        /// most TypeaheadHelper.MaxFilterTake results.
        /// </summary>
        [HttpGet("find")]
        public ActionResult<List<InventoryFixedAssetsItemV2>> FindItem(string searchTerm = "")
        {
            if (!_inventoryFixedAssetsService.CanAccess())
            {
                return Forbid();
            }

            var assets = _fixedAssetsManager.Get()
                .Where(x => x.AcType == "O");

            // A null or empty term skips filtering, so the first assets up to the cap are
            // returned.
            if (!string.IsNullOrEmpty(searchTerm))
            {
                // Both sides are lowercased so the match ignores case; for example "lap" matches
                // the name "Laptop" or an inventory number containing "LAP".
                var search = searchTerm.ToLower();

                assets = assets.Where(x =>
                    x.AcName.ToLower().Contains(search) ||
                    x.AcInventNum.ToLower().Contains(search));
            }

            // Take comes before any ordering, so the store's order decides which assets fill the
            // cap; quantity is copied from the register's AnQty.
            var existingAssets = assets
                .Take(TypeaheadHelper.MaxFilterTake)
                .Select(x => new InventoryFixedAssetsItemV2
                {
                    InventoryNo = x.AcInventNum,
                    Name = x.AcName,
                    Qty = x.AnQty
                })
                .ToList();

            return existingAssets;
        }

        /// <summary>
        /// Rejections come back as Success false with a message code rather than an HTTP error:
        /// ITEM_ALREADY_EXISTS for a duplicate and ITEM_NOT_ADDED when the service returns null.
        /// </summary>
        [HttpPost]
        public ActionResult<InventoryFixedAssetsResponse<InventoryFixedAssetsItemV2>> AddItem(InventoryFixedAssetsItemAddV2 dto)
        {
            if (!_inventoryFixedAssetsService.CanAccess())
            {
                return Forbid();
            }

            // QId stays unset, so any existing row with this key, inventory number and location
            // counts as a duplicate.
            var valid = ValidateItem(new InventoryFixedAssetsItemValidate
            {
                AcKey = dto.AcKey,
                InventoryNo = dto.InventoryNo,
                LocationId = dto.LocationId
            });

            if (!valid) return new InventoryFixedAssetsResponse<InventoryFixedAssetsItemV2>
            {
                Success = false,
                Message = "ITEM_ALREADY_EXISTS" 
            };

            var model = _inventoryFixedAssetsService.AddItem(dto);

            if (model == null) return new InventoryFixedAssetsResponse<InventoryFixedAssetsItemV2>
            {
                Success = false,
                Message = "ITEM_NOT_ADDED"
            };

            // Saving happens only after the service has returned a model, and the response is
            // mapped from that model after the save.
            _unitOfWork.Save();

            var response = _mapper.Map<InventoryFixedAssetsItemV2>(model);

            return new InventoryFixedAssetsResponse<InventoryFixedAssetsItemV2>
            {
                Success = true,
                Response = response
            };
        }

        /// <summary>
        /// Takes the key, inventory number, classification, depreciation group and set from the
        /// stored row, and the location, name, quantity, register, type and note from the request.
        /// </summary>
        [HttpPut]
        public ActionResult<InventoryFixedAssetsResponse<InventoryFixedAssetsItemV2>> UpdateItem(InventoryFixedAssetsItemUpdateV2 dto)
        {
            if (!_inventoryFixedAssetsService.CanAccess())
            {
                return Forbid();
            }

            var model = _theFaCountItemManager.Get().Where(x => dto.qId == x.AnQid).FirstOrDefault();

            if (model == null)
            {
                return null;
            }

            // The check combines the stored key and inventory number with the new location and
            // passes the row's own id, so leaving the location unchanged does not clash with the
            // row itself.
            var valid = ValidateItem(new InventoryFixedAssetsItemValidate
            {
                AcKey = model.AcKey,
                InventoryNo = model.AcInventNum,
                LocationId = dto.LocationId,
                QId = model.AnQid
            });

            if (!valid) return new InventoryFixedAssetsResponse<InventoryFixedAssetsItemV2>
            {
                Success = false,
                Message = "ITEM_ALREADY_EXISTS" 
            };

            // A null location is stored as an empty string, which is the same value ValidateItem
            // compares a null location against. The current user's id from the claims is passed to
            // the manager.
            _theFaCountItemManager.Update(
                model, 
                new InventoryFixedAssetsItemModel {
                    Qid = model.AnQid, 
                    AcKey = model.AcKey, 
                    AnNo = model.AcInventNum,
                    Classif = model.AcClassif,
                    DeprecGrp = model.AcDeprecGrp,
                    SetOf = model.AcSetOf, 
                    LocationId = dto.LocationId ?? string.Empty,
                    Name = dto.Name,
                    Qty = dto.Qty,
                    Register = dto.Register,
                    Type = dto.Type,
                    Note = dto.Note
                },  
                UserClaimsHelper.Id(User)
            );

            var response = _mapper.Map<InventoryFixedAssetsItemV2>(model);

            return new InventoryFixedAssetsResponse<InventoryFixedAssetsItemV2>
            {
                Success = true,
                Response = response
            };
        }

        /// <summary>
        /// A missing argument or no matching row gives ShowError true, while a successful delete
        /// gives ShowError false.
        /// </summary>
        [HttpDelete]
        public ActionResult<CanDeleteResponse> DeleteItem(string acKey, string itemNo)
        {
            if (!_inventoryFixedAssetsService.CanAccess())
            {
                return Forbid();
            }

            if (string.IsNullOrEmpty(acKey) || string.IsNullOrEmpty(itemNo))
            {
                return new CanDeleteResponse
                {
                    ShowError = true
                };
            }

            // If GetInventoryItem yields several rows for the pair, only the first one is removed.
            var model = _theFaCountItemManager
                .GetInventoryItem(acKey, itemNo)
                .FirstOrDefault();

            if (model == null)
            {
                return new CanDeleteResponse
                {
                    ShowError = true
                };
            }

            _theFaCountItemManager.Remove(model);
            _unitOfWork.Save();

            return new CanDeleteResponse
            {
                ShowError = false
            };
        }

        /// <summary>
        /// Lets a client check for a duplicate before submitting; true means no conflicting row
        /// exists.
        /// </summary>
        [HttpPost("validate")]
        public ActionResult<bool> Validate(InventoryFixedAssetsItemValidate dto)
        {
            if (!_inventoryFixedAssetsService.CanAccess())
            {
                return Forbid();
            }

            return ValidateItem(dto);
        }

        /// <summary>
        /// Returns true when no row for the key and inventory number sits at the same location,
        /// ignoring the row whose id equals QId when one is given. Example: with rows at locations
        /// "A" and "B", checking "B" with the QId of the "B" row leaves none and returns true,
        /// while checking "B" without a QId finds one and returns false.
        /// </summary>
        private bool ValidateItem(InventoryFixedAssetsItemValidate dto) 
        {
            var assets = _theFaCountItemManager
                .GetInventoryItem(dto.AcKey, dto.InventoryNo)
                .Where(x => x.AcLocId == (dto.LocationId ?? ""));

            if (dto.QId.HasValue)
            {
                assets = assets.Where(x => x.AnQid != dto.QId);
            }

            return assets.Count() == 0;
        }
    }
}
