/*
 * Builds one system-information response from several sources: the first system-parameter row, the
 * build settings from options, the site matched to the caller's domain, and company data fetched
 * from a remote client. GetVersionInfo runs the steps in a fixed order. SetVersionData creates
 * versionInfo, and SetSysData and PaasVersion write into that object, so they must run after it.
 * When there is no parameter row, the related fields stay at their defaults. Any exception from
 * the remote company lookup is swallowed, so the rest of the response is still returned.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options; 
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers; 
using LanreVex.WebApi.Security; 
using LanreVex.WebApiDomain.Managers.Interfaces; 
using LanreVex.WebApiDomain.MasterManagers.Interfaces; 
using LanreVex.WFClient.Interfaces;
using System.Threading.Tasks; 
using System;
using System.Globalization; 
using System.Linq; 
using System.Security.Claims;

namespace LanreVex.WebApi.Controllers.v2
{
    [SeltatixAuthorize]
    [Route("api/v2/sys-info")]
    public class SysInfoV2Controller : ControllerBase
    {
        /// <summary>
        /// Holds raw build strings (revision, date, time, branch, commit) that SetVersionData
        /// parses into display fields.
        /// </summary>
        private readonly PantheonBuildSettings _paBuildSettings;
        private readonly AppSettings _appSettings;
        private readonly ITPaSysParamSysManager _tPaSysParamSysManager;
        private readonly ISiteManager _siteManager;
        private readonly IWFApiCompanyClient _companyClient;
        private readonly ISessionCache _sessionCache;

        public SysInfoV2Controller(
            IOptions<AppSettings> appSettings,
            IOptions<PantheonBuildSettings> paBuildSettings,
            ITPaSysParamSysManager tPaSysParamSysManager,
            ISiteManager siteManager,
            IWFApiCompanyClient companyClient,
            ISessionCache sessionCache)
        {
            _appSettings = appSettings.Value;
            _paBuildSettings = paBuildSettings.Value;
            _tPaSysParamSysManager = tPaSysParamSysManager;
            _siteManager = siteManager;
            _companyClient = companyClient;
            _sessionCache = sessionCache;
        }

        [HttpGet]
        public async Task<ActionResult<SysInfoV2>> GetVersionInfo()
        {
            SysInfoV2 sysInfo = new SysInfoV2();

            VersionData versionData = GetVersionData();
            SetVersionData(sysInfo, versionData);
            SetSysData(sysInfo, versionData);
            SetLicenceData(sysInfo, versionData);
            // Runs last and catches its own exceptions, including any thrown while reading the
            // caller's claims, so the response is returned even when the remote lookup fails.
            await PaasVersion(sysInfo);

            return sysInfo;
        }

        private VersionData GetVersionData()
        {
            // Takes only the first parameter row, and yields null when there are none. Every
            // consumer guards against that with a null check or ?. access.
            var tpaSysParamSys = _tPaSysParamSysManager
                .Get()
                .Select(p => new VersionData
                {
                    AcSerialNo = p.AcSerialNo,
                    AcRegUser = p.AcRegUser,
                    AnRevision = p.AnRevision,
                    AcLocalization = p.AcLocalization,
                    AnBuildNo = p.AnBuildNo,
                })
                .FirstOrDefault();

            return tpaSysParamSys;
        }

        private void SetLicenceData(SysInfoV2 sysInfo, VersionData versionData)
        {
            // The site is looked up by the domain taken from the current user's claims.
            var siteInfo = _siteManager.FindByDomainName(UserClaimsHelper.Domain(User));

            sysInfo.licenceInfo = new SysLicenceInfo
            {
                RegisteredUser = versionData?.AcRegUser,
                SerialNumber = versionData?.AcSerialNo,
                Country = siteInfo.Country,
                DomainName = siteInfo.DomainName,
                Identifier = siteInfo.Identifier,
                Type = "",
            };
        }
        private void SetSysData(SysInfoV2 sysInfo, VersionData versionData)
        {
            // When no collation is found, the three database fields keep their defaults. This
            // writes into versionInfo, so SetVersionData must already have run.
            var databaseCollation = _tPaSysParamSysManager.GetCollation();

            if (databaseCollation != null)
            {
                sysInfo.versionInfo.CollationDb = databaseCollation.DBCollation;
                sysInfo.versionInfo.CollationServer = databaseCollation.ServerCollation;
                sysInfo.versionInfo.DatabaseName = databaseCollation.DatabaseName;
            }

            sysInfo.versionInfo.Legislation = versionData?.AcLocalization;
        }
        private void SetVersionData(SysInfoV2 sysInfo, VersionData versionData)
        {
            SysVersionInfo versionInfo = new SysVersionInfo();

            if (versionData != null)
            {
                versionInfo.DbBuildVersion = versionData.AnBuildNo;
                versionInfo.DbBuildVersionView = BuildNumberHelper.DbBuildVersion(versionData.AnBuildNo);
                // A null revision is reported as 0.
                versionInfo.Revision = versionData.AnRevision.HasValue ? versionData.AnRevision.Value : 0;
            }

            if (!string.IsNullOrEmpty(_paBuildSettings.PantheonRevision))
            {
                // A value such as "2301-a1b2c3" gives WebBuildVersion "2301" and WebBuildRevision
                // "a1b2c3". A value with no dash, or with more than one dash, leaves all three
                // web-build fields unset.
                string[] revAndCommit = _paBuildSettings.PantheonRevision.Trim().Split("-");

                if (revAndCommit.Length == 2)
                {
                    versionInfo.WebBuildVersion = revAndCommit[0];
                    versionInfo.WebBuildVersionView = BuildNumberHelper.WebBuildVersion(versionInfo.WebBuildVersion);
                    versionInfo.WebBuildRevision = revAndCommit[1];
                }
            }

            if (!string.IsNullOrEmpty(_paBuildSettings.PantheonDate))
            {
                // ParseDate returns null when the date text does not match, leaving WebBuildTime
                // null.
                versionInfo.WebBuildTime = ParseDate(_paBuildSettings.PantheonDate);
            }

            if (!string.IsNullOrEmpty(_paBuildSettings.PantheonTime))
            {
                TimeSpan? time = ParseTime(_paBuildSettings.PantheonTime);

                // Adding a TimeSpan to a null DateTime? gives null, so the time is applied only
                // when the date parsed.
                if (time != null)
                    versionInfo.WebBuildTime = versionInfo.WebBuildTime + time;
            }

            if (!string.IsNullOrEmpty(_paBuildSettings.Branch))
            {
                // Only the last slash-separated segment is kept, so "feature/login" becomes
                // "login". A branch with no slash is kept whole.
                string[] branchArr = _paBuildSettings.Branch.Split("/");

                string branch = branchArr.Last();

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
                // A null result leaves the version and localization null, but PaasIP is still set
                // from settings.
                var result = await _companyClient.GetCompanyData(UserClaimsHelper.WFApiData(User, _sessionCache));
                sysInfo.versionInfo.PaasVersion = result?.PAAS;
                sysInfo.versionInfo.PaasLocalization = result?.Localization;
                sysInfo.versionInfo.PaasIP = _appSettings.WFApiUrl2;
            }
            catch (Exception)
            {

            }
        }
        private DateTime? ParseDate(string pantheonDate)
        {
            DateTime butildDate;
            // Only the last 12 characters are parsed, and the format (two-digit day, dot, space,
            // two-digit month, dot, space, four-digit year) is exactly 12 characters long. Any
            // text in front of the date is therefore ignored.
            if (DateTime.TryParseExact(pantheonDate.Substring(pantheonDate.Length - 12), "dd. MM. yyyy", CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out butildDate))
            {
                return butildDate;
            }

            return null; 
        }
        private TimeSpan? ParseTime(string pantheonTime)
        {
            TimeSpan buildTime;
            // Expects hours, minutes, seconds and hundredths, with a comma before the fraction.
            // For example, "9:05:30,25" parses to 9 h 5 min 30.25 s, and any other shape returns
            // null.
            if (TimeSpan.TryParseExact(pantheonTime,@"h\:mm\:ss\,ff", CultureInfo.InvariantCulture, out buildTime))
            {
                return buildTime;
            }

            return null;
        }
    }
}
