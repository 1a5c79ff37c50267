/*
 * Builds the system-information response by combining four sources: the database system-parameter
 * row, build settings from configuration, the master site record matched to the caller's domain
 * claim, and company data from the remote company client. GetVersionInfo runs its steps in a fixed
 * order: SetVersionData creates sysInfo.versionInfo, and SetSysData and PaasVersion then write
 * into that object. GetSysVersions serves the same version numbers on their own, without the site
 * or company lookups. The User property reads the HttpContext of the current request, so the
 * licence and PAAS steps need an active request.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.MasterManagers.Interfaces;
using LanreVex.WebApiDomain.MasterModels;
using LanreVex.WebApiDomain.Models;
using LanreVex.WFClient.Interfaces;
using BuildNumberHelper = LanreVex.WebApi.Helpers.BuildNumberHelper;


namespace LanreVex.WebApi.Services.v2.Implementations
{
    public class SysInfoV2Service : ISysInfoV2Service
    {
        private readonly PantheonBuildSettings _paBuildSettings;
        private readonly AppSettings _appSettings;
        private readonly ITPaSysParamSysManager _tPaSysParamSysManager;
        private readonly ISiteManager _siteManager;
        private readonly IWFApiCompanyClient _companyClient;
        private readonly ISessionCache _sessionCache;
        private readonly IHttpContextAccessor _httpContextAccessor;
        /// <summary>
        /// Resolved on every access through the accessor, so it reflects the request being handled
        /// when a method runs.
        /// </summary>
        private ClaimsPrincipal User => _httpContextAccessor.HttpContext.User;

        public SysInfoV2Service(IOptions<AppSettings> appSettings, IOptions<PantheonBuildSettings> paBuildSettings, ITPaSysParamSysManager tPaSysParamSysManager, ISiteManager siteManager, IWFApiCompanyClient companyClient, ISessionCache sessionCache, IHttpContextAccessor httpContextAccessor)
        {
            _appSettings = appSettings.Value;
            _paBuildSettings = paBuildSettings.Value;
            _tPaSysParamSysManager = tPaSysParamSysManager;
            _siteManager = siteManager;
            _companyClient = companyClient;
            _sessionCache = sessionCache;
            _httpContextAccessor = httpContextAccessor;
        }

        public async Task<SysInfoV2> GetVersionInfo()
        {
            var sysInfo = new SysInfoV2();
            var versionData = GetVersionData();

            // SetVersionData must come first because it assigns sysInfo.versionInfo, which the
            // following steps dereference.
            SetVersionData(sysInfo, versionData);
            SetSysData(sysInfo, versionData);
            SetLicenceData(sysInfo, versionData);

            // Awaited last, so a failing remote call cannot stop the local data from being filled
            // in.
            await PaasVersion(sysInfo);

            return sysInfo;
        }

        public SysVersions GetSysVersions()
        {
            var versionData = GetVersionData();
            return GetSysVersions(versionData);
        }

        private VersionData GetVersionData()
        {
            // Takes the first system-parameter row, or null when there is none; GetSysVersions
            // handles that null.
            var versionData = _tPaSysParamSysManager.Get()
                .Select(p => new VersionData
                {
                    AcSerialNo = p.AcSerialNo,
                    AcRegUser = p.AcRegUser,
                    AnRevision = p.AnRevision,
                    AcLocalization = p.AcLocalization,
                    AnBuildNo = p.AnBuildNo
                })
                .FirstOrDefault();

            return versionData;
        }

        private void SetLicenceData(SysInfoV2 sysInfo, VersionData versionData)
        {
            // The site is matched by the domain taken from the caller's claims.
            TRaMasterComSite masterSite = _siteManager.FindByDomainName(UserClaimsHelper.Domain(User));

            sysInfo.licenceInfo = new SysLicenceInfo()
            {
                RegisteredUser = versionData.AcRegUser,
                SerialNumber = versionData.AcSerialNo,
                Country = masterSite.Country,
                DomainName = masterSite.DomainName,
                Identifier = masterSite.Identifier,
                Type = ""
            };
        }

        private void SetSysData(SysInfoV2 sysInfo, VersionData versionData)
        {
            DatabaseCollationResponse dbCollation = _tPaSysParamSysManager.GetCollation();
            // The collation fields are left unset when no collation data is returned, while
            // Legislation below is always written.
            if (dbCollation != null)
            {
                sysInfo.versionInfo.CollationDb = dbCollation.DBCollation;
                sysInfo.versionInfo.CollationServer = dbCollation.ServerCollation;
                sysInfo.versionInfo.DatabaseName = dbCollation.DatabaseName;
            }

            sysInfo.versionInfo.Legislation = versionData.AcLocalization;
        }

        private void SetVersionData(SysInfoV2 sysInfo, VersionData versionData)
        {
            var versionInfo = new SysVersionInfo(GetSysVersions(versionData));

            if (!string.IsNullOrEmpty(_paBuildSettings.PantheonDate))
            {
                versionInfo.WebBuildTime = ParseDate(_paBuildSettings.PantheonDate);
            }

            if (!string.IsNullOrEmpty(_paBuildSettings.PantheonTime))
            {
                // The time is added to the date parsed above; if that date is null, the lifted +=
                // leaves WebBuildTime null.
                TimeSpan? buildTime = ParseTime(_paBuildSettings.PantheonTime);

                if (buildTime.HasValue)
                {
                    versionInfo.WebBuildTime += buildTime;
                }
            }

            if (!string.IsNullOrEmpty(_paBuildSettings.Branch))
            {
                // Keeps only the last path segment, so "refs/heads/main" becomes "main".
                string branch = _paBuildSettings.Branch.Split("/").Last();
                versionInfo.Branch = branch;
            }

            if (!string.IsNullOrEmpty(_paBuildSettings.Commit))
            {
                versionInfo.Commit = _paBuildSettings.Commit;
            }

            sysInfo.versionInfo = versionInfo;
        }

        private async Task PaasVersion(SysInfoV2 sysInfo)
        {
            try
            {
                // Any exception leaves all three PAAS fields unset, because PaasIP is assigned
                // only after the call returns; a null result still sets PaasIP.
                var companyResult = await _companyClient.GetCompanyData(UserClaimsHelper.WFApiData(User, _sessionCache));
                sysInfo.versionInfo.PaasVersion = companyResult?.PAAS;
                sysInfo.versionInfo.PaasLocalization = companyResult?.Localization;
                sysInfo.versionInfo.PaasIP = _appSettings.WFApiUrl2;
            }
            catch (Exception)
            {
                // Do nothing if PAAS is not working
            }
        }

        private SysVersions GetSysVersions(VersionData versionData)
        {
            var versions = new SysVersions();
            if (versionData != null)
            {
                versions.DbBuildVersion = versionData.AnBuildNo;
                versions.DbBuildVersionView = BuildNumberHelper.DbBuildVersion(versionData.AnBuildNo);
                // A null revision is reported as 0.
                versions.Revision = versionData.AnRevision != null ? (int) versionData.AnRevision : 0;
            }

            // format is Year.week-hash
            if (!string.IsNullOrEmpty(_paBuildSettings.PantheonRevision))
            {
                // For example, "24.10-abc123" gives WebBuildVersion "24.10" and WebBuildRevision
                // "abc123"; a value with no dash or with more than one dash gives a length other
                // than 2 and leaves the web fields unset.
                string[] serial = _paBuildSettings.PantheonRevision.Trim().Split("-");
                if (serial.Length == 2)
                {
                    versions.WebBuildVersion = serial[0];
                    versions.WebBuildVersionView = BuildNumberHelper.WebBuildVersion(versions.WebBuildVersion);
                    versions.WebBuildRevision = serial[1];
                }
            }

            return versions;
        }

        private DateTime? ParseDate(string pantheonDate)
        {
            // The input must have at least 12 characters; only its last 12 are parsed, which is
            // exactly the length of the "dd. MM. yyyy" pattern, so any leading prefix is ignored.
            if (DateTime.TryParseExact(pantheonDate.Substring(pantheonDate.Length - 12), "dd. MM. yyyy",
                CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out var time))
            {
                return time;
            }

            return null;
        }

        private TimeSpan? ParseTime(string pantheonTime)
        {
            // Expects hours, minutes, seconds and hundredths with a comma before the fraction,
            // e.g. "9:05:30,12" becomes 9 h 5 min 30.12 s; anything else yields null.
            if (TimeSpan.TryParseExact(pantheonTime, "h\\:mm\\:ss\\,ff",
                CultureInfo.InvariantCulture, out var time))
            {
                return time;
            }

            return null;
        }
    }
}
