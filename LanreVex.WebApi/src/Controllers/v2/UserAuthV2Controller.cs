/*
 * Returns the signed-in user's authorization data as one object and lets the caller change the
 * active licence. Get reads the domain and numeric id from the user's claims. It needs a cached
 * user-auth entry to exist, then fills in any parts that are still null: permissions come from the
 * auth cache or the authorization manager, and doc-type permissions, granules and person settings
 * each have their own source. The filled parts are assigned onto the object the cache returned.
 * SetLicence works on the object from the user-auth service and accepts only a code found in that
 * user's licence list.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System.Linq;
using LanreVex.Contracts.v2;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security;
using LanreVex.WebApi.Security.UserAuth;
using LanreVex.WebApi.Services.Interfaces.v2;

namespace LanreVex.WebApi.Controllers.v2
{
    [ApiController]
    [Route("api/v2/user-auth")]
    public class UserAuthV2Controller : ControllerBase
    {
        private readonly IMapper _mapper;
        /// <summary>
        /// Used together with _authCache, whose entries are keyed by "domain#id", to load
        /// permissions when the cache has none.
        /// </summary>
        private readonly IAuthorizationManager _authorizationManager;
        private readonly IAuthCache _authCache;
        private readonly IGranulesManager _granulesManager;
        private readonly IUserAuthCache _userAuthCache;
        private readonly ITPaUserPrsnSettingManager _userPrsnSettingsManager;
        private readonly IUserAuthV2Service _userAuthService;
        private readonly IThrPrsnManager _thrPrsnManager;

        public UserAuthV2Controller(
            IMapper mapper,
            IAuthorizationManager authorizationManager,
            IAuthCache authCache,
            IGranulesManager granulesManager,
            IUserAuthCache userAuthCache,
            ITPaUserPrsnSettingManager userPrsnSettingsManager,
            IUserAuthV2Service userAuthService,
            IThrPrsnManager thrPrsnManager)
        {
            _mapper = mapper;
            _authorizationManager = authorizationManager;
            _authCache = authCache;
            _granulesManager = granulesManager;
            _userAuthCache = userAuthCache;
            _userPrsnSettingsManager = userPrsnSettingsManager;
            _userAuthService = userAuthService;
            _thrPrsnManager = thrPrsnManager;
        }

        [HttpGet]
        [SeltatixAuthorize]
        public ActionResult<UserAuthDto> Get()
        {
            // Single inside GetDomainUserId throws if the domain claim is missing or appears
            // twice, so the check below only catches an empty value or an id of 0.
            var (domain, id) = GetDomainUserId();

            if (string.IsNullOrEmpty(domain) || id == 0)
            {
                return Unauthorized();
            }

            // A caller who is authenticated but has no cached user-auth entry gets 403, not 401.
            var userAuth = _userAuthCache.Get(_userAuthCache.CacheKey(domain, id));
            if (userAuth == null)
            {
                return Forbid();
            }

            // The key joins domain and id with '#', so domain "dom" and id 7 give "dom#7". A
            // missing entry and an entry with null Authorizations are handled the same way.
            var permissions = _authCache.Get($"{domain}#{id}")?.Authorizations;
            if (permissions == null)
            {
                // On a miss, the "DefaultPermissions" claims are loaded and stored under the same
                // key so later requests skip this lookup.
                permissions = _authorizationManager.GetClaims(id, "DefaultPermissions");

                _authCache.AddOrUpdate($"{domain}#{id}", permissions);
            }

            // Each of the following blocks loads its part only while it is null, so a part that
            // was already filled is never reloaded.
            if (userAuth.DocTypePermissions == null)
            {
                userAuth.DocTypePermissions = _userAuthService.ReadDocTypePermissions();
            }

            if (userAuth.Granules == null)
            {
                var granules = _granulesManager.GetById(id);
                // Records without a SetGranulesNavigation add a null item rather than being
                // dropped, so the list has one item per record. If GetById returns null, Granules
                // stays null and is retried on the next call.
                if (granules != null)
                    userAuth.Granules = granules.Select(x => x.SetGranulesNavigation != null ? x.SetGranulesNavigation.AcGranule : null).ToList();
            }

            if (userAuth.PersonSettings == null)
            {
                userAuth.PersonSettings = _userPrsnSettingsManager.Get(id);
            }

            return Ok(new UserAuthDto
            {
                Permissions = permissions,
                Granules = userAuth.Granules,
                Licence = userAuth.Licence,
                PersonSetting = userAuth.PersonSettings,
                DocTypePermissions = userAuth.DocTypePermissions,
                Licences = userAuth.Licences
            });
        }

        [HttpPost]
        [Route("set-licence")]
        public ActionResult SetLicence(SetLicenceReq req)
        {
            if (req == null || string.IsNullOrEmpty(req.LicenceId))
            {
                return BadRequest();
            }

            var userAuth = _userAuthService.Get();

            // If there is no user-auth object, the licence list is empty, or no entry matches, the
            // request still gets 200 with no body. Only a body tells the caller that the switch
            // took effect.
            if (userAuth != null && req.LicenceId != null && userAuth.Licences != null && userAuth.Licences.Count > 0)
            {
                // The match is an exact, case-sensitive string comparison on Code.
                var userLicence = userAuth.Licences.Where(x => x.Code == req.LicenceId).FirstOrDefault();
                if (userLicence != null)
                {
                    userAuth.Licence = req.LicenceId;
                    return Ok(new cr<string>(userAuth.Licence));
                }
            }
            return Ok();
        }

        /// <summary>
        /// The id comes from UserClaimsHelper. The domain is the value of the single
        /// "PantheonWebApiClaim/Domain" claim.
        /// </summary>
        private (string domain, int id) GetDomainUserId()
        {
            var id = UserClaimsHelper.Id(User);
            var domain = User.Claims.Where(c => c.Type == "PantheonWebApiClaim/Domain")
                .Single().Value;

            return (domain, id);
        }
    }
}
