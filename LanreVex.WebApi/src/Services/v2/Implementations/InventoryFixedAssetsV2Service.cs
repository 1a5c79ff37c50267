/*
 * Adds items to fixed asset counts, reports a count's lock status and decides whether the current
 * user may use the inventory feature. The current user comes from the claims of the active HTTP
 * request and supplies the audit user ids on new items. Status and CanAccess only read data and
 * make no changes.
 */
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;
using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using LanreVex.WebApi.Contracts.v2;

namespace LanreVex.WebApi.Services.v2.Implementations
{
    public class InventoryFixedAssetsV2Service : IInventoryFixedAssetsV2Service
    {
        private readonly ITHeFacountManager _theFaCountManager;
        private readonly ITHeFacountItemManager _theFaCountItemManager;
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly IUserAuthV2Service _userAuthService;
        /// <summary>
        /// Read from the current request on every use, so it needs a live HttpContext.
        /// </summary>
        private ClaimsPrincipal User => _httpContextAccessor.HttpContext.User;

        public InventoryFixedAssetsV2Service(ITHeFacountManager theFaCountManager,
                ITHeFacountItemManager theFaCountItemManager,
                IHttpContextAccessor httpContextAccessor,
                IUserAuthV2Service userAuthService)
        {
            _theFaCountManager = theFaCountManager;
            _theFaCountItemManager = theFaCountItemManager;
            _httpContextAccessor = httpContextAccessor;
            _userAuthService = userAuthService;
        }

        public THeFacountItem AddItem(InventoryFixedAssetsItemAddV2 dto)
        {
            // New items are marked with AcRegister "T", and both the insert and change audit
            // fields get the current user and local time.
            var theFaCountItem = new THeFacountItem()
            {
                AcKey = dto.AcKey,
                AcNote = dto.Note,
                AcName = dto.Name,
                AcLocId = dto.LocationId,
                AcType = dto.Type,
                AnQty = dto.Qty,
                AcInventNum = dto.InventoryNo,
                AcRegister = "T",
                AnUserIns = UserClaimsHelper.Id(User),
                AnUserChg = UserClaimsHelper.Id(User),
                AdTimeIns = DateTime.Now,
                AdTimeChg = DateTime.Now
            };
            var result = _theFaCountItemManager.Create(theFaCountItem);
            return result;
        }

        public string Status(int qId)
        {
            // SingleOrDefault yields null when no count has this id and throws if more than one
            // does.
            var isLocked = _theFaCountManager.GetByQid(qId).Select(x => x.AcLocked).SingleOrDefault();
            // A missing count or an empty lock flag gives null; an unlocked flag gives "N" and a
            // locked one gives "P".
            if (string.IsNullOrEmpty(isLocked))
                return null;

            if (!BooleanHelper.FlagToBoolean(isLocked))
                return "N";

            return "P";
        }

        public bool CanAccess()
        {
            // Access is granted when the user has the GR_IOS granule or has no granules at all.
            return _userAuthService.HasGranule("GR_IOS") || !_userAuthService.HasAnyGranule();
        }
    }
}
