/*
 * Fetches the current user's granule list from the licence service and stores it through the
 * granules manager. Update decides whether a refresh is due and then calls UpdateGranules.
 * UpdateGranules builds an encrypted request from the user's encryption data and site record,
 * sends it, and passes the parsed licence types to SetGranules. Update then saves through the unit
 * of work. Missing data, a rejected response and a failed save all return false, and other
 * exceptions reach the caller.
 */
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using LanreVex.SelsaVia.Interfaces;
using LanreVex.WebApi.Contracts.Helpers;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.MasterManagers.Interfaces;
using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Services.Implementations.v2
{
    public class GranuleV2Service : IGranuleV2Service
    {
        /// <summary>
        /// Read again from the current request on every access, so every method that logs or builds
        /// a request needs a live HttpContext.
        /// </summary>
        private ClaimsPrincipal User => _httpContextAccessor.HttpContext.User;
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
            this._appSettings = appSettings.Value;
            this._granulesManager = granulesManager;
            this._taldalixLicenses = taldalixLicenses;
            this._tPaSysParamSysManager = tPaSysParamSysManager;
            this._siteManager = siteManager;
            this._userManager = userManager;
            this._unitOfWork = unitOfWork;
            this._mapper = mapper;
            this._logger = logger;
            this._httpContextAccessor = httpContextAccessor;
        }

        /// <summary>
        /// skipTimeCheck forces a refresh. Otherwise only calendar dates are compared, and true is
        /// returned without a refresh when the last update is later than seven days before today.
        /// On the 10th the cutoff is the 3rd: an update on the 4th is skipped, while one on the 3rd
        /// or earlier, or no recorded date, refreshes.
        /// </summary>
        public async Task<ActionResult<bool>> Update(bool skipTimeCheck = false)
        {
            var granulesUpdateDate = _granulesManager.GetUpdateDate();
            if (!skipTimeCheck && granulesUpdateDate != null && granulesUpdateDate.Value.Date > DateTime.Now.Date.AddDays(-7))
            {
                return true;
            }

            var result = await this.UpdateGranules();
            if (result == false)
            {
                return false;
            }

            // Reached only after UpdateGranules returned true. A save error is logged under the
            // UpdateGranules request name and returned as false.
            try
            {
                this._unitOfWork.Save();
                return true;
            }
            catch (Exception ex)
            {
                this._logger.LogError(new Contracts.LogModelOut
                {
                    Action = "Granules",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = nameof(UpdateGranules),
                    Status = (int)LogStatusType.Error,
                    UserName = UserClaimsHelper.Username(User)
                });

                return false;
            }
        }

        /// <summary>
        /// Returns false without calling the licence service when the user has no encryption data
        /// or the domain has no site record.
        /// </summary>
        private async Task<bool> UpdateGranules()
        {
            var userEncData = _tPaSysParamSysManager.GetEncData(UserClaimsHelper.Id(User));
            var domain = this._siteManager.FindByDomainName(UserClaimsHelper.Domain(User));

            if (userEncData == null || domain == null)
            {
                return false;
            }

            // A worker contact with non-ASCII characters is sent as an empty string. An empty site
            // user name falls back to the caller's user name.
            var decryptedString = SqlPasswordHelper.GenerateEncString(
                userEncData.AcSerialNo,
                userEncData.AnBuildNo,
                userEncData.AnOldBuildNo,
                UserClaimsHelper.Username(User),
                userEncData.AcCode,
                AsciiHelper.HasNonASCIIChars(userEncData.AcWorkerContact) ? string.Empty : userEncData.AcWorkerContact,
                domain.DatabaseName,
                string.IsNullOrEmpty(domain.UserName) ? UserClaimsHelper.Username(User) : domain.UserName,
                "SELTATIX");

            var encryptedString = SqlPasswordHelper.EncryptEncString(decryptedString);
            // Only the encrypted form is sent. The endpoint comes from TaldalixApiUrl in the
            // application settings.
            var responseBody = await _taldalixLicenses.GetGranulesOrderAsync(encryptedString, string.Empty, _appSettings.TaldalixApiUrl);

            // A null response logs a null message. A false result logs the service's cError text.
            if (responseBody == null || responseBody.GetGranulesOrderResult == false)
            {
                this._logger.LogError(new Contracts.LogModelOut
                {
                    Action = "GranulesOrder",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = responseBody?.cError,
                    Request = nameof(UpdateGranules),
                    Status = (int)LogStatusType.Error,
                    UserName = UserClaimsHelper.Username(User)
                });

                return false;
            }

            // SetGranules receives null when LicenceType is null or empty.
            this._granulesManager.SetGranules(ParseGranulesOrder(responseBody.LicenceType));

            return true;
        }

        /// <summary>
        /// Entries are separated by ';', and only the part before each ':' is used.
        /// </summary>
        private List<Contracts.SetGranulesInfo> ParseGranulesOrder(string licenceTypes)
        {
            if (string.IsNullOrEmpty(licenceTypes))
            {
                return null;
            }

            var result = new List<Contracts.SetGranulesInfo>();
            var types = licenceTypes.Split(";");

            foreach (var type in types)
            {
                var pair = type.Split(":");
                // Drops the first four and last three characters, so 'abcdNAMExyz:5' gives
                // 'GR_NAME' as both granule and title. A name shorter than seven characters,
                // including an empty entry after a trailing ';', makes Substring throw, and the
                // exception leaves Update uncaught.
                var licence = pair[0].Substring(4, pair[0].Length - 7);

                result.Add(new Contracts.SetGranulesInfo { granule = $"GR_{licence}", title = $"GR_{licence}", docTypeFilter = "" });
            }

            return result;
        }
    }
}
