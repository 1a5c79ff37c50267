/*
 * Reads a user's granules and refreshes the granule set from a licence service. Update decides
 * whether a refresh is due. UpdateGranules builds an encrypted credential string from system
 * parameters and the caller's site, and requests the granule order from the configured service
 * URL. It then parses the licence-type text and hands the result to the granules manager. Update
 * then commits through the unit of work. Failures along the way are logged with the caller's
 * domain and user name and reported as false rather than an error status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using LanreVex.SelsaVia.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApi.Contracts.Helpers;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.MasterManagers.Interfaces;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class GranulesController : ControllerBase
    {
        private readonly AppSettings _appSettings;
        private readonly IGranulesManager _granulesManager;
        private readonly ITaldalixLicenses _taldalixLicenses;
        private readonly ITPaSysParamSysManager _tPaSysParamSysManager;
        private readonly ISiteManager _siteManager;
        private readonly ISysUserManager _userManager;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;
        private readonly ILogger<AuthenticationController> _logger;

        public GranulesController(IOptions<AppSettings> appSettings, IGranulesManager granulesManager, ITaldalixLicenses taldalixLicenses, ITPaSysParamSysManager tPaSysParamSysManager, ISiteManager siteManager, ISysUserManager userManager, IMapper mapper, IUnitOfWork unitOfWork, ILogger<AuthenticationController> logger)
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
        }

        [HttpGet, Route("{userId}")]
        public ActionResult<IEnumerable<PaGranule>> GetByUserId(int userId)
        {
            var granules = _granulesManager.GetById(userId);

            // Only a null query gives 404; an empty one returns an empty list.
            if (granules != null)
            {
                // ProjectTo maps the query to PaGranule, and ToList runs it.
                return _mapper.ProjectTo<PaGranule>(granules).ToList();
            }

            return NotFound();
        }

        [HttpGet, Route("Update/{skipTimeCheck}")]
        public async Task<ActionResult<bool>> Update(bool skipTimeCheck = false)
        {
            var updateDate = _granulesManager.GetUpdateDate();
            // A refresh runs when forced, when no update date is stored, or when the stored date
            // is seven or more days before today. A date exactly seven days back qualifies; one
            // six days back does not. Otherwise the method returns true without contacting the
            // licence service.
            if (skipTimeCheck || !updateDate.HasValue || updateDate.Value.Date <= DateTime.Now.Date.AddDays(-7))
            {
                // A failed refresh returns false before Save is reached, so nothing is committed.
                if (!await UpdateGranules()) return false;
                    
                try
                {
                    // Save errors are caught and logged as a warning, and the result becomes false
                    // instead of an exception.
                    _unitOfWork.Save();
                    return true;
                }
                catch (Exception ex)
                {
                    _logger.LogError(new LogModelOut
                    {
                        Action = "Granules",
                        Area = (int)AreaType.WEBSITE,
                        Domain = UserClaimsHelper.Domain(User),
                        LogLevel = (int) LogLevel.Warning,
                        Message = ex.Message,
                        Request = "UpdateGranules",
                        Status = (int)LogStatusType.Error,
                        UserName = UserClaimsHelper.Username(User)
                    });
                    return false;
                }
            }

            return true;
        }

        private async Task<bool> UpdateGranules()
        {
            // The refresh needs both the system parameters for this user and the site for the
            // caller's domain. If either is missing it ends with false before any request is sent.
            var encData = _tPaSysParamSysManager.GetEncData(UserClaimsHelper.Id(User));
            var site = _siteManager.FindByDomainName(UserClaimsHelper.Domain(User));
            if (encData == null || site == null) return false;

            // Two fallbacks apply when building the string. The worker contact is replaced by an
            // empty string when it contains non-ASCII characters, and the site's user name falls
            // back to the caller's user name when empty. The assembled string is then encrypted
            // and sent as the password argument.
            var rawString = SqlPasswordHelper.GenerateEncString(encData.AcSerialNo, encData.AnBuildNo,
                encData.AnOldBuildNo, UserClaimsHelper.Username(User), encData.AcCode,
                AsciiHelper.HasNonASCIIChars(encData.AcWorkerContact) ? string.Empty : encData.AcWorkerContact,
                site.DatabaseName,
                string.IsNullOrEmpty(site.UserName) ? UserClaimsHelper.Username(User) : site.UserName, "SELTATIX");
            var sqlPassword = SqlPasswordHelper.EncryptEncString(rawString);

            var response = await _taldalixLicenses.GetGranulesOrderAsync(sqlPassword, string.Empty, _appSettings.TaldalixApiUrl);

            // A null response or a false GetGranulesOrderResult counts as failure. The logged
            // message is the response's cError, which is null when there is no response.
            if (response == null || !response.GetGranulesOrderResult)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "GranulesOrder",
                    Area = (int)AreaType.WEBSITE,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Warning,
                    Message = response?.cError,
                    Request = "UpdateGranules",
                    Status = (int)LogStatusType.Error,
                    UserName = UserClaimsHelper.Username(User)
                });
                return false;
            }

            // A null or empty licence type parses to null, and that null is what reaches
            // SetGranules.
            _granulesManager.SetGranules(ParseGranulesOrder(response.LicenceType));
            return true;
        }

        private List<SetGranulesInfo> ParseGranulesOrder(string licenceTypes)
        {
            if (string.IsNullOrEmpty(licenceTypes))
                return null;

            var granules = new List<SetGranulesInfo>();
            // The text is split on semicolons into entries and each entry on colons; only the part
            // before the first colon is used here.
            foreach (var granuleInfo in licenceTypes.Split(';'))
            {
                var granuleTypeArr = granuleInfo.Split(":");
                // Substring drops the first four and last three characters of that part. A
                // 12-character part, for example, keeps characters 4 through 8.
                var granuleName = granuleTypeArr[0].Substring(4, granuleTypeArr[0].Length - 7);
                // The name is prefixed with GR_ and used for both granule and title, with an empty
                // document-type filter.
                granules.Add(new SetGranulesInfo
                {
                    granule = $"GR_{granuleName}",
                    title = $"GR_{granuleName}",
                    docTypeFilter = ""
                });
            }

            return granules;
        }

        [Obsolete]
        private List<PaGranule> ParseGranules(string licenceTypes)
        {
            //If the there are no licences for the user we should remove all the users granules, so we return an emplty list
            if (licenceTypes == "")
                return new List<PaGranule>();

            // Because the empty-string check runs first, this one only catches null.
            if (string.IsNullOrEmpty(licenceTypes))
                return null;

            var granules = new List<PaGranule>();
            foreach (var granuleInfo in licenceTypes.Split(';'))
            {
                var granuleTypeArr = granuleInfo.Split(':');
                // Entries without a colon are skipped. The part after the first colon names the
                // user, and the part before it names the granule.
                if (granuleTypeArr == null || granuleTypeArr.Length <= 1) continue;

                var user = _userManager.GetUser(granuleTypeArr[1]);
                // An unknown user is logged and its entry skipped, so the remaining entries are
                // still processed.
                if (user == null)
                {
                    _logger.LogError(new LogModelOut
                    {
                        Action = "ParseGranules",
                        Area = (int)AreaType.WEBSITE,
                        Domain = UserClaimsHelper.Domain(User),
                        LogLevel = (int)LogLevel.Warning,
                        Message = $"User {granuleTypeArr[1]} does not exist",
                        Request = "ParseGranules",
                        Status = (int)LogStatusType.Error,
                        UserName = UserClaimsHelper.Username(User)
                    });
                    continue;
                }

                var granuleType = Granules.GetGranuleTypeByIdent(granuleTypeArr[0]);
                // An unknown granule identifier is likewise logged and skipped rather than ending
                // the parse.
                if (granuleType == null)
                {
                    _logger.LogError(new LogModelOut
                    {
                        Action = "ParseGranules",
                        Area = (int)AreaType.WEBSITE,
                        Domain = UserClaimsHelper.Domain(User),
                        LogLevel = (int)LogLevel.Warning,
                        Message = $"Granule {granuleTypeArr[0]} does not exist",
                        Request = "ParseGranules",
                        Status = (int)LogStatusType.Error,
                        UserName = UserClaimsHelper.Username(User)
                    });
                    continue;
                }

                // Each surviving entry becomes one PaGranule carrying the resolved type, the raw
                // identifier as its name, and the user's id.
                granules.Add(new PaGranule
                {
                    Granule = granuleType, 
                    Name = granuleTypeArr[0],
                    UserId = user.AnUserId
                });
            }
            return granules;
        }
    }
}
