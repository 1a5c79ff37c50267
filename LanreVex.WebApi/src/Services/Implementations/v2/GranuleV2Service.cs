/*
 * Refreshes the stored granule list from the external Taldalix licensing service for the signed-in
 * user's site, at most once every seven days unless the caller skips that check. Update decides
 * whether a refresh is due. UpdateGranules builds and encrypts an identification string from
 * system parameters, user claims and the site record, then requests the granule order.
 * ParseGranulesOrder turns the returned licence list into entries for the granules manager, and
 * the changes reach storage only when Update then saves the unit of work.
 */
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using LanreVex.SelsaVia.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Extensions;
using LanreVex.WebApi.Contracts.Helpers;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.MasterManagers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs;
using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Services.Implementations.v2
{
    public class GranuleV2Service : IGranuleV2Service
    {
        private readonly AppSettings _appSettings;
        private readonly IGranulesManager _granulesManager;
        private readonly ITaldalixLicenses _taldalixLicenses;
        private readonly ITPaSysParamSysManager _tPaSysParamSysManager;

        private readonly ISiteManager _siteManager;
        private readonly ISysUserManager _userManager;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;
        private readonly ILogger<GranuleV2Service> _logger;
        private readonly IHttpContextAccessor _httpContextAccessor;
        /// <summary>
        /// Reads the current request's user on every access, so these methods need an active HTTP
        /// context.
        /// </summary>
        private ClaimsPrincipal User => _httpContextAccessor.HttpContext.User;

        public GranuleV2Service(
            IOptions<AppSettings> appSettings,
            IGranulesManager granulesManager,
            ITaldalixLicenses taldalixLicenses,
            ITPaSysParamSysManager tPaSysParamSysManager,
            ISiteManager siteManager,
            ISysUserManager userManager,
            IUnitOfWork unitOfWork,
            IMapper mapper,
            ILogger<GranuleV2Service> logger,
            IHttpContextAccessor httpContextAccessor)
        {
            _appSettings = appSettings.Value;
            _granulesManager = granulesManager;
            _taldalixLicenses = taldalixLicenses;
            _tPaSysParamSysManager = tPaSysParamSysManager;
            _siteManager = siteManager;
            _userManager = userManager;
            _unitOfWork = unitOfWork;
            _mapper = mapper;
            _logger = logger;
            _httpContextAccessor = httpContextAccessor;
        }

        /// <summary>
        /// Returns true both when no refresh is due and when refresh and save succeed; false means
        /// a lookup, the licensing call or the save failed.
        /// </summary>
        public async Task<ActionResult<bool>> Update(bool skipTimeCheck = false)
        {
            var updateDate = _granulesManager.GetUpdateDate();
            // Example: a last update three days ago has a date later than today minus seven days,
            // so nothing is fetched; one exactly seven days ago is not later, so the refresh runs,
            // as it does when no date is stored.
            if (!skipTimeCheck && updateDate.HasValue && updateDate.Value.Date > DateTime.Now.Date.AddDays(-7))
            {
                return true;
            }
            var updated = await UpdateGranules();
            if (!updated)
            {
                return false;
            }

            try
            {
                // Persists what SetGranules staged; a save error is logged with the user's domain
                // and name and reported as false.
                _unitOfWork.Save();
                return true;
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "Granules",
                    Area = Area.Web,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = LogLevel.Error,
                    Message = ex.Message,
                    Request = "UpdateGranules",
                    Status = Status.Error,
                    UserName = UserClaimsHelper.Username(User)
                });
                return false;
            }
        }

        /// <summary>
        /// Returns false without calling the licensing service when no encryption parameters exist
        /// for the user id or no site matches the user's domain.
        /// </summary>
        private async Task<bool> UpdateGranules()
        {
            var encData = _tPaSysParamSysManager.GetEncData(UserClaimsHelper.Id(User));
            var site = _siteManager.FindByDomainName(UserClaimsHelper.Domain(User));
            if (encData == null || site == null)
            {
                return false;
            }

            // Non-ASCII worker contact text becomes an empty string, and the site's own user name
            // is used when set, otherwise the signed-in user name.
            var encString = SqlPasswordHelper.GenerateEncString(encData.AcSerialNo, encData.AnBuildNo, encData.AnOldBuildNo, UserClaimsHelper.Username(User), encData.AcCode, AsciiHelper.HasNonASCIIChars(encData.AcWorkerContact) ? string.Empty : encData.AcWorkerContact, site.DatabaseName, string.IsNullOrEmpty(site.UserName) ? UserClaimsHelper.Username(User) : site.UserName, "SELTATIX");
            var encryptedString = SqlPasswordHelper.EncryptEncString(encString);
            var result = await _taldalixLicenses.GetGranulesOrderAsync(encryptedString, string.Empty, _appSettings.TaldalixApiUrl);
            var body = result;

            // A null response and a false result flag both count as failure; the service's error
            // text is logged when a body exists.
            if (body == null || !body.GetGranulesOrderResult)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "GranulesOrder",
                    Area = Area.Web,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = LogLevel.Error,
                    Message = body?.cError,
                    Request = "UpdateGranules",
                    Status = Status.Error,
                    UserName = UserClaimsHelper.Username(User)
                });
                return false;
            }

            _granulesManager.SetGranules(ParseGranulesOrder(body.LicenceType));

            return true;
        }

        /// <summary>
        /// Returns null for a null or empty list. Otherwise it splits on ';' and then ':', keeps
        /// the text before the first colon and drops four characters from its start and three from
        /// its end, so that text must be at least seven characters long. Example: "ABCDxyzEFG:2"
        /// gives granule and title "GR_xyz".
        /// </summary>
        private List<SetGranulesInfo> ParseGranulesOrder(string licenceTypes)
        {
            if (string.IsNullOrEmpty(licenceTypes))
            {
                return null;
            }

            var granulesInfo = new List<SetGranulesInfo>();
            var licences = licenceTypes.Split(';');

            foreach (var licence in licences)
            {
                var helper = licence.Split(":");
                var name = helper[0].Substring(4, helper[0].Length - 7);
                granulesInfo.Add(new SetGranulesInfo
                {
                    granule = "GR_" + name,
                    title = "GR_" + name,
                    docTypeFilter = ""
                });
            }

            return granulesInfo;
        }
    }
}
