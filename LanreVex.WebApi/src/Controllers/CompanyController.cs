/*
 * Serves authorized HTTP endpoints that read and update company-wide settings kept in several
 * system-parameter tables, plus lookups for licence, certificate, exchange-rate, password and MFA
 * parameters. Read endpoints take the first row from each manager's query, merge the rows into one
 * response model and, for the settings endpoint, add build metadata parsed from the injected build
 * settings. Write endpoints change entities through the managers and then call Save on the shared
 * unit of work. The caller's localization claim decides which fiscal fields are read or written.
 * Some endpoints also call the external company client, passing session data taken from the user's
 * claims.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.MasterManagers.Interfaces;
using LanreVex.WebApiDomain.MasterModels;
using System;
using System.Globalization;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Threading.Tasks;
using LanreVex.WFClient.Interfaces;
using Code = SELTATIX.Contracts.Enums.Localization.Code;

namespace LanreVex.WebApi.Controllers
{
    /// <summary>
    /// The route resolves to api/Company, and every action requires an authenticated user.
    /// </summary>
    [Authorize, Route("api/[controller]"), ApiController]
    public class CompanyController : ControllerBase
    {
        private readonly PantheonBuildSettings _pantheonSettings;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;
        private readonly ICompanyManager _companyManager;
        private readonly ISiteManager _siteManager;
        private readonly IVpaSysParamManager _vpaSysParamManager;
        private readonly ICertificateManager _certificateManager;
        /// <summary>
        /// This field and _sysParamSysManager both hold an ITPaSysParamSysManager. The settings and
        /// licence endpoints use this one, and the MFA endpoints use the other.
        /// </summary>
        private readonly ITPaSysParamSysManager _tPaSysParamSysManager;
        private readonly ITHeSetFxrateManager _tHeSetFxrateManager;
        private readonly IThrParamManager _thrParamManager;
        private readonly ITheSetParam2Manager _theSetParam2Manager;
        private readonly IWFApiCompanyClient _companyClient;
        private readonly ISessionCache _sessionCache;
        private readonly AppSettings _appSettings;
        private readonly ITravelOrderManager _travelOrderManager;
        private readonly ITPaSysParamManager _sysParamManager;
        private readonly ITPaSysParamSysManager _sysParamSysManager;
        public CompanyController(IOptions<PantheonBuildSettings> pantheonSettings, IUnitOfWork unitOfWork, IMapper mapper,
            ICompanyManager companyManager, ISiteManager siteManager, IVpaSysParamManager vpaSysParamManager, ICertificateManager certificateManager,
             ITPaSysParamSysManager tPaSysParamSysManager, ITHeSetFxrateManager tHeSetFxrateManager, IThrParamManager thrParamManager,
             IWFApiCompanyClient companyClient, ISessionCache sessionCache, IOptions<AppSettings> appSettings, 
             ITravelOrderManager travelOrderManager,
             ITPaSysParamManager sysParamManager, ITPaSysParamSysManager sysParamSysManager, ITheSetParam2Manager theSetParam2Manager,
             ITPaSetFiscalCounterManager tPaSetFiscalCounterManager, Microsoft.Extensions.Logging.ILogger<AuthenticationController> logger)
        {
            // Both option objects are unwrapped once per controller instance, so each request
            // works with the values resolved at construction.
            _pantheonSettings = pantheonSettings.Value;
            _unitOfWork = unitOfWork;
            _mapper = mapper;
            _companyManager = companyManager;
            _siteManager = siteManager;
            _vpaSysParamManager = vpaSysParamManager;
            _certificateManager = certificateManager;
            _tPaSysParamSysManager = tPaSysParamSysManager;
            _tHeSetFxrateManager = tHeSetFxrateManager;
            _thrParamManager = thrParamManager;
            _companyClient = companyClient;
            _sessionCache = sessionCache;
            _appSettings = appSettings.Value;
            _travelOrderManager = travelOrderManager;
            _sysParamManager = sysParamManager;
            _sysParamSysManager = sysParamSysManager;
            _theSetParam2Manager = theSetParam2Manager;
        }

        /// <summary>
        /// Builds the settings response by projecting the first system-parameter row into
        /// CompanySettings. It then overlays values from the other parameter tables and from the
        /// build settings. The director assignment below dereferences the projection, so the code
        /// expects that row to exist.
        /// </summary>
        [HttpGet, Route("CurrentCompanySettings")]
        public async Task<CompanySettings> GetCurrentSubjectSettings()
        {
            var companySettings = _mapper.ProjectTo<CompanySettings>(_sysParamManager.Get()).FirstOrDefault();

            var sysParam = _vpaSysParamManager.Get()
                .Select(c => new { c.AcCompanyImage, c.AcCompanyPrtTextA, c.AcCompanyPrtTextB, c.AcFiscalServer, c.AdFiscalDate, c.AdFiscalDateNew })
                .FirstOrDefault();
            var sysParamSys = _tPaSysParamSysManager.Get()
                .Select(p => new { p.AnRevision, p.AcLocalization, p.AnBuildNo, p.AnMfatokenLen, p.AnMfavalidHours })
                .FirstOrDefault();

            var director = _thrParamManager.Get().Select(p => p.acDirector).FirstOrDefault();

            companySettings.CompanyDirector = director;

            // When the parameter row is missing, the logo, print texts, fiscal fields and API key
            // keep their default values.
            if (sysParam != null)
            {
                if (sysParam.AcCompanyImage != null)
                {
                    // The stored image bytes are sent as a base64 string. UpdateCompanySettings
                    // decodes the same form back into bytes.
                    companySettings.CompanyLogo = Convert.ToBase64String(sysParam.AcCompanyImage);
                }

                companySettings.CompanyPrtTextA = sysParam.AcCompanyPrtTextA;
                companySettings.CompanyPrtTextB = sysParam.AcCompanyPrtTextB;

                companySettings.FiscalDate = sysParam.AdFiscalDate;
                companySettings.GoogleApiKey = _travelOrderManager.GetGoogleApiKey();

                // HR and SI users receive only the fiscal server. RS users get it in the next
                // block along with the RS-specific fiscal fields.
                if (UserClaimsHelper.Localization(this.User) == Code.HR ||
                    UserClaimsHelper.Localization(this.User) == Code.HR ||
                    UserClaimsHelper.Localization(this.User) == Code.SI)
                {
                    companySettings.FiscalServer = sysParam.AcFiscalServer;
                }
                if (UserClaimsHelper.Localization(this.User) == Code.RS)
                {
                    var rsParams = _vpaSysParamManager.GetRsParams();
                    companySettings.FiscalDateNew = sysParam.AdFiscalDateNew;
                    companySettings.FiscalServer = sysParam.AcFiscalServer;
                    // With no RS parameter row, the response carries GTIN 0, empty server strings
                    // and IsLPFREnabled false.
                    companySettings.FiscalGtin = rsParams != null ? rsParams.AnGtin : (int?)0;
                    companySettings.FiscalTaxServer = rsParams != null ? rsParams.AcFiscalTaxServer : string.Empty;
                    companySettings.FiscalCheckConnectionServer = rsParams != null ? rsParams.AcFiscalCheckConnectionServer : string.Empty;
                    // The flag counts as true only for the exact string "T". Any other value, or a
                    // missing row, gives false.
                    companySettings.IsLPFREnabled = (rsParams?.AcIsLPFREnabled == "T");
                }
            }

            if (sysParamSys != null)
            {
                companySettings.DbBuildVersion = sysParamSys.AnBuildNo;
                companySettings.DbBuildVersionView = BuildNumberHelper.DbBuildVersion(companySettings.DbBuildVersion);

                // A null revision is reported as 0.
                companySettings.Revision = sysParamSys.AnRevision.HasValue ? sysParamSys.AnRevision.Value : 0;
                companySettings.Legislation = sysParamSys.AcLocalization;
                
                companySettings.AnMfatokenLen = sysParamSys.AnMfatokenLen;
                companySettings.AnMfavalidHours = sysParamSys.AnMfavalidHours;

                // Collation and database name are looked up only when a system row was found, and
                // they are left unset if the lookup returns null.
                var collation = _tPaSysParamSysManager.GetCollation();
                if (collation != null)
                {
                    companySettings.CollationDb = collation.DBCollation;
                    companySettings.CollationServer = collation.ServerCollation;
                    companySettings.DatabaseName = collation.DatabaseName;
                }
            }

            if (!string.IsNullOrEmpty(_pantheonSettings.PantheonRevision))
            {
                // The revision must split into exactly two parts on a hyphen. For example,
                // "1234-abcd" gives build version "1234" and revision "abcd", while "1-2-3" leaves
                // both fields unset.
                var split = _pantheonSettings.PantheonRevision.Trim().Split("-");
                if (split.Length == 2)
                {

                    companySettings.WebBuildVersion = split[0];
                    companySettings.WebBuildVersionView = BuildNumberHelper.WebBuildVersion(companySettings.WebBuildVersion);

                    companySettings.WebBuildRevision = split[1];
                }
            }

            if (!string.IsNullOrEmpty(_pantheonSettings.PantheonDate))
            {
                companySettings.WebBuildTime = ParseDate(_pantheonSettings.PantheonDate);
            }
            if (!string.IsNullOrEmpty(_pantheonSettings.PantheonTime))
            {
                var additionalTime = ParseTime(_pantheonSettings.PantheonTime);
                if (additionalTime != null)
                {
                    // Lifted nullable addition keeps WebBuildTime null if the date failed to
                    // parse. Otherwise it adds the parsed time of day to the date.
                    companySettings.WebBuildTime = companySettings.WebBuildTime + additionalTime;
                }
            }

            if (!string.IsNullOrEmpty(_pantheonSettings.Branch))
            {
                // Only the last path segment is kept, so "a/b/c" becomes "c".
                var split = _pantheonSettings.Branch.Split("/");
                var namedBranch = split.Last();
                companySettings.Branch = namedBranch;
            }

            if (!string.IsNullOrEmpty(_pantheonSettings.Commit))
            {
                companySettings.Commit = _pantheonSettings.Commit;
            }

            return companySettings;
        }


        /// <summary>
        /// Asks the external company client for PaaS data using session data derived from the
        /// user's claims. Any missing value in the reply stays null.
        /// </summary>
        [HttpGet, Route("PaasVersion")]
        public async Task<PaasVersionModel> PaasVersion()
        {
            var paasVersion = new PaasVersionModel();
            try
            {
                var companyData = await _companyClient.GetCompanyData(UserClaimsHelper.WFApiData(this.User, _sessionCache));

                paasVersion.PaasVersion = companyData?.PAAS;
                paasVersion.PaasLocalization = companyData?.Localization;
                paasVersion.PaasIP = _appSettings.WFApiUrl2;
                paasVersion.Enc = companyData?.Enc;
                return paasVersion;
            }
            catch (Exception)
            {
                return paasVersion;
            }

        }

        /// <summary>
        /// Parses hours without a leading zero, then minutes, seconds and two fractional digits
        /// after a comma. For example, "9:05:30,25" becomes 9 h 5 min 30.25 s. Any other shape
        /// returns null.
        /// </summary>
        private TimeSpan? ParseTime(string pantheonTime)
        {
            if (TimeSpan.TryParseExact(pantheonTime, @"h\:mm\:ss\,ff", CultureInfo.InvariantCulture, out var timeSpan))
            {
                return timeSpan;
            }
            return null;
        }

        private DateTime? ParseDate(string pantheonDate)
        {
            // Only the last 12 characters are parsed, which is exactly the length of the "dd. MM.
            // yyyy" pattern, so text before the date is ignored. Substring throws
            // ArgumentOutOfRangeException for inputs shorter than 12 characters.
            if (DateTime.TryParseExact(pantheonDate.Substring(pantheonDate.Length - 12), "dd. MM. yyyy", CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out var date))
            {
                return date;
            }
            return null;
        }

        /// <summary>
        /// Writes the posted settings across several parameter tables and saves them, then adjusts
        /// company tax when the AcSuppSaleMet value changed. It returns false only for a null body.
        /// </summary>
        [HttpPost, Route("UpdateCompanySettings")]
        public async Task<bool> CompanyInfoSettings(CompanySettings company)
        {
            if (company != null)
            {
                if (company.CompanyLogo != null)
                {
                    // Convert.FromBase64String throws FormatException for invalid base64. In that
                    // case no later update in this method runs.
                    byte[] bytes = Convert.FromBase64String(company.CompanyLogo);
                    _vpaSysParamManager.SetLogo(bytes);
                }

                var setCompany = _companyManager.GetCurrentlySetCompany();
                // The old value is captured before Update so that, after Save, the method can
                // detect a transition and pick the tax operation.
                var oldState = setCompany?.AcSuppSaleMet;

                // First throws if the parameter table has no row.
                var vpaSysParamData = _vpaSysParamManager.Get().First();

                vpaSysParamData.AcCompanyPrtTextA = company.CompanyPrtTextA;
                vpaSysParamData.AcCompanyPrtTextB = company.CompanyPrtTextB;

                if (UserClaimsHelper.Localization(this.User) == Code.HR ||
                    UserClaimsHelper.Localization(this.User) == Code.HR ||
                    UserClaimsHelper.Localization(this.User) == Code.SI)
                {
                    vpaSysParamData.AcFiscalServer = company.FiscalServer;
                }

                if (UserClaimsHelper.Localization(this.User) == Code.RS)
                {
                    var rsParams = _vpaSysParamManager.GetRsParams();
                    // A missing RS row is replaced by a new entity, so UpdateRsParams always
                    // receives an object.
                    if (rsParams == null) rsParams = new THeFiskSettingsRs();

                    vpaSysParamData.AdFiscalDate = company.FiscalDate;
                    vpaSysParamData.AdFiscalDateNew = company.FiscalDateNew;
                    vpaSysParamData.AcFiscalServer = company.FiscalServer;
                    rsParams.AcFiscalTaxServer = company.FiscalTaxServer;
                    rsParams.AnGtin = company.FiscalGtin;
                    rsParams.AcFiscalCheckConnectionServer = company.FiscalCheckConnectionServer;
                    // The boolean is stored as "T" or "F", matching the comparison in the settings
                    // read.
                    rsParams.AcIsLPFREnabled = company.IsLPFREnabled ? "T" : "F";
                    _vpaSysParamManager.UpdateRsParams(rsParams);
                }

                // The company change is requested only when the posted CompanyId differs from the
                // stored one.
                if (vpaSysParamData.AcOurCompany != company.CompanyId)
                {
                    _vpaSysParamManager.ChangeOurCompany(company.CompanyId);
                }

                // For HR users the tip flag and cash limit are assigned on the object returned by
                // Get. This method issues no separate update call for that object.
                if (UserClaimsHelper.Localization(this.User) == Code.HR)
                {
                    var setting = _theSetParam2Manager.Get();
                    setting.AcFiscaliseTip = BooleanHelper.BooleanToFlag(company.IsFiscaliseTip);
                    setting.AnMaxCashPayment = company.MaxCashPayment;
                }

                var subject = _mapper.Map<THeSetSubj>(company);
                _companyManager.SetGoogleApiKey(company.GoogleApiKey);

                _companyManager.Update(subject, UserClaimsHelper.Localization(this.User));

                _unitOfWork.Save();
                // Tax is changed only for a "D" to "K" transition and reverted only for "K" to
                // "D". Any other change of AcSuppSaleMet triggers neither call. Both calls run
                // after Save.
                if (oldState != subject.AcSuppSaleMet)
                {
                    if (oldState == "D" && subject.AcSuppSaleMet == "K")
                    {
                        _companyManager.ChangeCompanyTax();
                    }
                    else if (oldState == "K" && subject.AcSuppSaleMet == "D")
                    {
                        _companyManager.RevertCompanyTax();
                    }
                }

                // A new logo causes a forced KillPaas call through the external client, and it
                // runs only after all database work above.
                if (company.CompanyLogo != null)
                {
                    await _companyClient.KillPaas(UserClaimsHelper.WFApiData(this.User, _sessionCache), force: true);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Combines the site found by domain name with the serial number and registered user from
        /// the first system row. The Type field is always an empty string.
        /// </summary>
        [HttpGet, Route("LicenceInfo/{domainName}")]
        public LicenceInfo GetLicenceInfo(string domainName)
        {
            var subject = _siteManager.FindByDomainName(domainName);
            var serial = _tPaSysParamSysManager.Get().Select(p => new { p.AcSerialNo, p.AcRegUser }).FirstOrDefault();

            var licence = new LicenceInfo()
            {
                RegisteredUser = serial.AcRegUser,
                SerialNumber = serial.AcSerialNo,
                Type = "",

                Country = subject.Country,
                DomainName = subject.DomainName,
                Identifier = subject.Identifier
            };


            return licence;
        }

        [HttpGet, Route("CertificateExpiryInfo")]
        public CertificateData GetCertificateExpiryInfo()
        {
            // The default certificate is included in the lookup only for RS users. A missing
            // result returns null instead of a mapped object.
            var data = _certificateManager.GetLastCertificateData(checkDefault: UserClaimsHelper.Localization(this.User) == Code.RS);
            if (data == null) return null;
            return _mapper.Map<CertificateData>(data);
        }

        /// <summary>
        /// Returns 1 when no rate record exists for the configured suffix and currency, or when the
        /// prefix is not one of M, B or S.
        /// </summary>
        [HttpGet, Route("GetCurrencyExchangeRate/{currency}")]
        public decimal GetCurrencyExchangeRate(string currency)
        {
            var sysParam = _vpaSysParamManager.Get().Select(c => new { c.AcBankPriceSufix, c.AcBankPricePrefix })
                .FirstOrDefault();

            // The bank-price suffix from the first parameter row and the requested currency
            // together select the rate record.
            var record = _tHeSetFxrateManager.Get(sysParam.AcBankPriceSufix, currency);

            if (record == null)
            {
                return 1;
            }

            // The prefix selects the rate column: M gives AnFxrate, B gives Anfxratebuy and S
            // gives Anfxratesale.
            switch (sysParam.AcBankPricePrefix)
            {
                case "M":
                    return record.AnFxrate;
                case "B":
                    return record.Anfxratebuy;
                case "S":
                    return record.Anfxratesale;
                default:
                    return 1;
            }
        }

        [HttpGet, Route("PasswordSysParamFields")]
        public PasswordSysParamFields GetPasswordSysParamFields()
        {
            var sysStandardParamsOnPassword = _sysParamManager.Get()
                .Select(s => new PasswordSysParamFields
                {
                    Entropy = s.AnPassEntropy,
                    MinLength = s.AnMinLenOfPassword,
                    ValidityDays = s.AnPassValidDays,
                    ValidityDaysCheck = s.AnPassValidDaysChk
                }).FirstOrDefault();

            // The auto-logoff value comes from the company manager, not from the system-parameter
            // row used for the other fields.
            sysStandardParamsOnPassword.AutoLogoff = _companyManager.GetAutoLogoffValue();

            return sysStandardParamsOnPassword;
        }

        [HttpGet, Route("MFASysParamSysFields")]
        public MFASysParamSysFields MFASysParamSysFields()
        {
            var sysParamSysParams = _sysParamSysManager.Get()
                .Select(s => new MFASysParamSysFields
                {
                    MFATokenLength = s.AnMfatokenLen,
                    MFATokenValidHours = s.AnMfavalidHours
                }).FirstOrDefault();


            return sysParamSysParams;

        }

        [HttpPost, Route("UpdatePasswordSysParamFields")]
        public bool UpdatePasswordSysParamFields(PasswordSysParamFields fields)
        {

            // The auto-logoff value is written only when supplied, so a request without it leaves
            // the stored value unchanged.
            if (fields.AutoLogoff.HasValue)
            {
                _companyManager.SetAutoLogoffValue(fields.AutoLogoff.Value);
            }

            // The manager's result is returned as is, and Save runs whether the result is true or
            // false.
            var results = _sysParamManager.SetPasswordParams(fields);
            _unitOfWork.Save();
            return results;
        }

        [HttpPost, Route("UpdateMFASysParamSysFields")]
        public bool UpdateMFASysParamSysFields(MFASysParamSysFields fields)
        {
            // The MFA token length and validity hours go through the second system-parameter
            // manager, and Save is called regardless of the result.
            var results = _sysParamSysManager.SetMFAParams(fields);
            _unitOfWork.Save();
            return results;
        }

        [HttpPost, Route("UpdatePasswordEntropy")]
        public bool UpdatePasswordEntropy([FromBody] int passwordEntropy)
        {
            // The entropy arrives as a bare integer in the request body, and Save runs regardless
            // of the result.
            bool results = _sysParamManager.SetPasswordEntropy(passwordEntropy);
            _unitOfWork.Save();
            return results;
        }

        [HttpGet, Route("KillPaas")]
        public async Task KillPaas()
        {
            // Forces the external client to end the PaaS session identified by the caller's claims
            // and session cache.
            await _companyClient.KillPaas(UserClaimsHelper.WFApiData(this.User, _sessionCache), force: true);
        }
    }
}
