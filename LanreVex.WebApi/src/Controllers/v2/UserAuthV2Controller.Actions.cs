/*
 * Returns the signed-in user's authorization profile and lets a licence id be attached to that
 * user. Get reads the domain and user id from the claims and requires the user to be in the user
 * cache already. It then fills in rights, document-type permissions, granules and person settings
 * wherever they are absent, and copies them into a UserAuthDto. Rights are kept in a separate auth
 * cache under a "domain#id" key and are stored there on a miss.
 */
using System.Linq;
using AutoMapper;
using System.Linq.Expressions;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using LanreVex.Contracts.v2;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security;
using LanreVex.WebApi.Security.UserAuth;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Controllers.v2;

[ApiController]
[SeltatixAuthorize]
[Route("api/v2/user-auth")]
public class UserAuthV2Controller : ControllerBase
{
	private readonly IMapper _mapper;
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
	public ActionResult<UserAuthDto> Get()
	{
		var (domainUserId, id) = GetDomainUserId();

        // A missing domain or a zero id means the claims do not identify a user, so the request
        // gets 401 before any cache is read.
        if (string.IsNullOrEmpty(domainUserId) || id == 0)
			return Unauthorized();

        var user = _userAuthCache.Get(_userAuthCache.CacheKey(domainUserId, id));

        // This action never creates the cached user, so a user who is not in the cache gets 403
        // rather than 401.
        if (user == null)
            return Forbid();

		// For domain "d1" and id 12 the key is "d1#12". The write below builds the same string, so
		// the two must stay in step.
		List<PaUserAuthentication>? rightsList = _authCache.Get(domainUserId + "#" + id)?.Authorizations;

		if (rightsList == null)
		{
			rightsList = _authorizationManager.GetClaims(id, "DefaultPermissions");

            _authCache.AddOrUpdate(domainUserId + "#" + id, rightsList);
		}

		if (user.DocTypePermissions == null)
		{
			user.DocTypePermissions = _userAuthService.ReadDocTypePermissions();
		}

		if(user.Granules == null)
		{
            var granulesByUser = _granulesManager.GetById(id);

            if(granulesByUser != null)
            {
                // Rows whose navigation is null become null items, so the list keeps one element
                // per row returned by GetById.
                user.Granules = granulesByUser.Select(x => x.SetGranulesNavigation != null ? x.SetGranulesNavigation.AcGranule : null).ToList();
            }
        }

		if (user.PersonSettings == null)
		{
            user.PersonSettings = _userPrsnSettingsManager.Get(id);
        }

		// SingleOrDefault throws if more than one person row has this user id. If no row matches,
		// the worker code stays unchanged.
		var employee = _thrPrsnManager.Get()
			.Where(e => e.AnUserId == id)
			.Select(w => new CurrentUserEmployee
			{
				WorkerCode = w.AcWorker,
				FirstName = w.AcName,
				LastName = w.AcSurname
			})
			.SingleOrDefault();

        if (employee != null)
        {
            user.WorkerCode = employee.WorkerCode;
        }
		var userAuthDto = new UserAuthDto
		{
			Permissions = rightsList!,
			Granules = user.Granules,
			Licence = user.Licence,
			PersonSetting = user.PersonSettings!,
			DocTypePermissions = user.DocTypePermissions
		};

		return Ok(userAuthDto);
	}

	[HttpPost]
	[Route("set-licence")]
	public ActionResult SetLicence(SetLicenceReq req)
	{
		if(req == null || string.IsNullOrEmpty(req.LicenceId))
		{
			return BadRequest();
		}

		var user = _userAuthService.Get();

		// A licence that is already set is kept, and the request returns 200 whether or not
		// anything changed.
		if(user != null && user.Licence == null)
		{
			user.Licence = req.LicenceId;
		}

		return Ok();
	}

	private (string, int) GetDomainUserId()
	{
		var id = UserClaimsHelper.Id(User);
		// Single throws unless exactly one domain claim is present, so a missing claim ends in an
		// exception rather than the 401 branch in Get.
		var domain = User.Claims.Where(c => c.Type == "PantheonWebApiClaim/Domain").Single().Value;

		return (domain, id);
	}
}
