/*
 * Exposes licence endpoints: reading the licence list from the Taldalix service, and triggering a
 * licence refresh, each in a claims-authorized form and an anonymous "Auth" form that takes an
 * AuthenticationRequest. GetLicenses sends a serial number from the system parameters to Taldalix
 * and parses its "ident:count;ident:count" reply. Both refresh endpoints go through
 * UpdateLicencesInfo. It does nothing when web licences are already loaded, and otherwise calls
 * ILicenceService.RefreshLicences with credentials from the caller's claims or, for anonymous
 * calls, built from the request.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using LanreVex.SelsaVia.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.MasterManagers.Interfaces;
using LanreVex.WFApi.Contracts;
using System.Collections.Generic;
using System;
using System.Threading.Tasks;
using AutoMapper;
using LanreVex.WFClient.Interfaces;
using LanreVex.WebApiDomain.Helpers;
using Microsoft.AspNetCore.Authorization;
using System.Linq;


namespace LanreVex.WebApi.Controllers;

[Authorize]
[ApiController]
[Route("api/[controller]")]
public class LicencingController : ControllerBase
{
    private readonly AppSettings _appSettings;
    private readonly IMapper _mapper;
    private readonly ITaldalixLicenses _taldalixLicenses;
    private readonly ITPaSysParamSysManager _tPaSysParamSysManager;
    private readonly ISiteManager _siteManager;
    private readonly ILogger<AuthenticationController> _logger;
    private readonly IPAASApiDocumentClient _paasApiClient;
    private readonly ISessionCache _sessionCache;
    private readonly ILicenceRefreshCache _licenceRefreshCache;
    private readonly ILicenceService _licenceService;
    private readonly ISysUserManager _userManager;


    public LicencingController(IOptions<AppSettings> appSettings, IMapper mapper, ITaldalixLicenses taldalixLicenses,
        ITPaSysParamSysManager tPaSysParamSysManager, ISiteManager siteManager, ILogger<AuthenticationController> logger, IPAASApiDocumentClient paasApiClient, ISessionCache sessionCache, ILicenceRefreshCache licenceRefreshCache, ILicenceService licenceService, ISysUserManager userManager)
    {
        _appSettings = appSettings.Value;
        _mapper = mapper;
        _taldalixLicenses = taldalixLicenses;
        _tPaSysParamSysManager = tPaSysParamSysManager;
        _siteManager = siteManager;
        _logger = logger;
        _paasApiClient = paasApiClient;
        _sessionCache = sessionCache;
        _licenceRefreshCache = licenceRefreshCache;
        _licenceService = licenceService;
        _userManager = userManager;
    }


    [HttpGet]
    [Route("GetLicenses")]
    public async Task<List<GetLicensesResponse>> GetLicenses()
    {
        // Start time, used only to report the call's duration in the debug log entry.
        DateTime date = DateTime.Now;
        // Only the AcSerialNo of the first parameter row is used as the licence key, and it is
        // trimmed before being sent and logged.
        string taldalixLicense = _tPaSysParamSysManager.Get().Select(p => p.AcSerialNo).FirstOrDefault();
        string result = await _taldalixLicenses.GetLicenses(taldalixLicense.Trim(), "PW", "", _appSettings.TaldalixApiUrl );
        _logger.Log(new LogModelOut
        {
            Action = "Fetch licences from Taldalix",
            Area = (int)AreaType.WebApi,
            Message = "Taldalix licences response: " + result,
            Status = (int)Contracts.Enums.LogStatus.Ok,
            LogLevel = (int)LogLevel.Debug,
            Request = Newtonsoft.Json.JsonConvert.SerializeObject(new { Duration = DateTime.Now - date, Date = DateTime.Now, Key = taldalixLicense.Trim(), Url = _appSettings.TaldalixApiUrl}),
        });
        List<GetLicensesResponse> ret = new List<GetLicensesResponse>();
        // An empty or blank reply yields an empty list rather than an error.
        if (!string.IsNullOrWhiteSpace(result))
        {
            // Items are ';'-separated pairs of ident and count, so "A:3;B:5" gives two entries: A
            // with 3 and B with 5. Any item without exactly one ':' aborts the whole call, and a
            // non-integer count makes int.Parse throw.
            string[] items = result.Split(';');
            foreach (string item in items)
            {
                string[] subItems = item.Split(':');
                if (subItems.Count() != 2)
                    throw new Exception("Licensing error");
                ret.Add(new GetLicensesResponse { Count = int.Parse(subItems[1]), LicenseIdent = subItems[0] });
            }
        }
        return ret;
    }

    [AllowAnonymous]
    [HttpPost]
    [Route("GetLicensesAuth")]
    public async Task<List<GetLicensesResponse>> GetLicensesAuth(AuthenticationRequest authR)
    {
        return await GetLicenses();
    }


    [HttpPost]
    [Route("UpdateLicences")]
    public async Task<ActionResult> UpdateLicences()
    {
        await UpdateLicencesInfo();
        return Ok();
    }


    [AllowAnonymous]
    [HttpPost]
    [Route("UpdateLicencesAuth")]
    public async Task<ActionResult> UpdateLicencesAuth(AuthenticationRequest authR)
    {
        await UpdateLicencesInfo(authR);
        return Ok();
    }

    /// <summary>
    /// Returns true at once when the licence service already holds web licences, so a refresh only
    /// runs when none are loaded. Both endpoints ignore this result and answer 200 either way.
    /// </summary>
    private async Task<bool> UpdateLicencesInfo(AuthenticationRequest? authR = null)
    {
        bool ret = _licenceService.GetWebLicences().Any();
        if (ret)
            return true;

        // With no request body the caller is authenticated, so credentials come from the user's
        // claims and session cache, and a null URL is passed on.
        if (authR == null)
             return await _licenceService.RefreshLicences(UserClaimsHelper.WFApiData(User, _sessionCache), UserClaimsHelper.Domain(User), null);

        return await UpdateLicencesInfoUnauth(authR);
    }

    async Task<bool> UpdateLicencesInfoUnauth(AuthenticationRequest authR)
    {
        string seltatixUrl = "";
        // Any failure of the site lookup by domain, or a site with an empty PaasApi, falls back to
        // the configured WFApiUrl2.
        try
        {
            var site = _siteManager.FindByDomainName(authR.Domain);
            seltatixUrl = string.IsNullOrEmpty(site.PaasApi) ? _appSettings.WFApiUrl2 : site.PaasApi;
            
        }catch (Exception) 
        {
            seltatixUrl = _appSettings.WFApiUrl2;
        }
        // Matches the username against AcUserId. No match returns false before any refresh, and
        // SingleOrDefault throws if several users match.
        var valid = _userManager.Get().Select(us => new { us.AcUserId, us.AnUser.AcWeb }).SingleOrDefault(u => u.AcUserId == authR.Username);
        if (valid == null)
            return false;

        // AcWeb equal to "T" sets the Seltatix web flag, which changes how the password is
        // encrypted and is passed on in WFApiData alongside the plain password.
        bool seltatix = valid.AcWeb == "T";
        var pD = new WFApiData { Domain = authR.Domain, Username = authR.Username, Password = SqlPasswordHelper.FullPasswordEncrypt(authR.Password, seltatix), PlainPassword = authR.Password, isSeltatixWeb = seltatix };
        return await _licenceService.RefreshLicences(pD, authR.Domain, seltatixUrl);

    }
}
