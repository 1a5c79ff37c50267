/*
 * Reads and writes a company's fiscalization settings and certificates, choosing what to touch
 * from the current user's localization claim. RS covers the fiscal server, the fiscal dates, the
 * tax and connection-check servers, the LPFR flag and the GTIN. HR covers the fiscal marks, the
 * counter start, tip fiscalization and the cash-payment limit. Read methods fill DTOs from manager
 * queries, and update methods compare each incoming value with the stored one and report whether
 * anything changed. Certificate upload parses the file locally, sends it through the WF API
 * company client, writes default fiscal values on success, then clears the user link on the stored
 * certificate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using NLog;
using LanreVex.WebApi.Contracts;
using LanreVex.WFClient.Interfaces;
using LanreVex.WebApi.Contracts.v2.CompanySettingsV2;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.v2.Interfaces;
using SELTATIX.Contracts.Enums;
using LanreVex.WFApi.Contracts;

namespace LanreVex.WebApi.Services.v2.Implementations
{
    public class CompanySettingsFiscalizationV2Service : ICompanySettingsFiscalizationV2Service
    {
        private readonly AppSettings _appSettings;
        private readonly ITPaSysParamManager _sysParamManager;
        private readonly ICertificateManager _certificateManager;
        private readonly IVpaSysParamManager _vpaSysParamManager;
        /// <summary>
        /// Save is called here only by UploadCertificate, UpdateLocaleRs and ResetCertUser;
        /// UpdateBasic and UpdateLocaleHr change entities through managers without calling it.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;

        private readonly IWFApiCompanyClient _WFApiCompanyClient;
        private readonly ISessionCache _sessionCache;
        private readonly ITheSetParam2Manager _theSetParam2Manager;

        private readonly IHttpContextAccessor _httpContextAccessor;

        /// <summary>
        /// Read on every access from the current request, so each localization, id or domain lookup
        /// uses the claims of whoever made this call.
        /// </summary>
        private ClaimsPrincipal User { get { return _httpContextAccessor.HttpContext.User; } }

        public CompanySettingsFiscalizationV2Service(
            IOptions<AppSettings> appSettings,
            ITPaSysParamManager sysParamManager,
            ICertificateManager certificateManager,
            IVpaSysParamManager vpaSysParamManager,
            IUnitOfWork unitOfWork,
            IWFApiCompanyClient WFApiCompanyClient,
            ISessionCache sessionCache,
            ITheSetParam2Manager theSetParam2Manager,
            IHttpContextAccessor httpContextAccessor)
        {
            _appSettings = appSettings.Value;
            _sysParamManager = sysParamManager;
            _certificateManager = certificateManager;
            _vpaSysParamManager = vpaSysParamManager;
            _unitOfWork = unitOfWork;

            _WFApiCompanyClient = WFApiCompanyClient;
            _sessionCache = sessionCache;
            _theSetParam2Manager = theSetParam2Manager;

            _httpContextAccessor = httpContextAccessor;
        }

        /// <summary>
        /// Only an RS user gets values filled in; for any other localization the DTO comes back
        /// with all defaults.
        /// </summary>
        public CompanySettingsFiscalization Get()
        {
            var dto = new CompanySettingsFiscalization();

            if (UserClaimsHelper.Localization(User) == Localization.Code.RS)
                GetFiscalizationSettingsRsLocale(dto);

            return dto;
        }

        /// <summary>
        /// The server URL and certificate list are filled for every localization, while the HR-only
        /// fields are added only when the claim is HR.
        /// </summary>
        public CompanySettingsBasicFiscalization GetBasic(CompanyData companyData, CompanySettingsParams settings)
        {
            var dto = new CompanySettingsBasicFiscalization()
            {
                FiscalServerUrl = companyData.FiscalServer,
                Certificates = GetCertificates()
            };

            if (UserClaimsHelper.Localization(User) == Localization.Code.HR)
                GetFiscalizationSettingsHrLocale(settings, dto);

            return dto;
        }

        public void GetFiscalizationSettingsHrLocale(CompanySettingsParams settings, CompanySettingsBasicFiscalization dto)
        {
            // Only the first parameter row is read, and the stored "T" flag is turned into a
            // boolean for the DTO.
            var theSetParams = _theSetParam2Manager.GetQ().Select(x => new CompanySettingsSet
            {
                IsFiscaliseTip = x.AcFiscaliseTip == "T",
                MaxCashPayment = x.AnMaxCashPayment
            }).FirstOrDefault();

            // The marks and counter start are copied from the settings the caller passed in, not
            // queried here, so the caller owns loading them.
            dto.FiscalCounterStart = settings.FiscalCounterStart;
            dto.FiscalMark1 = settings.FiscalMark1;
            dto.FiscalMark2 = settings.FiscalMark2;
            dto.IsFiscaliseTip = theSetParams.IsFiscaliseTip;
            dto.MaxCashPayment = theSetParams.MaxCashPayment;
        }

        public void GetFiscalizationSettingsRsLocale(CompanySettingsFiscalization dto)
        {
            var sysParams = _vpaSysParamManager.Get().Select(x => new
            {
                FiscalServer = x.AcFiscalServer,
                FiscalDate = x.AdFiscalDate,
                FiscalDateNew = x.AdFiscalDateNew
            }).FirstOrDefault();

            // Rows with a null document type are the ones taken, so per-document-type rows are
            // skipped and the first general row wins.
            var rsParams = _vpaSysParamManager.GetRs().Where(x => x.AcDocType == null).Select(x => new
            {
                Gtin = x.AnGtin,
                TaxServer = x.AcFiscalTaxServer,
                FiscalCheckConnectionServer = x.AcFiscalCheckConnectionServer,
                IsLPFREnabled = x.AcIsLPFREnabled
            }).FirstOrDefault();

            dto.FiscalServer = sysParams.FiscalServer;
            dto.FiscalDate = sysParams.FiscalDate;
            dto.FiscalDateNew = sysParams.FiscalDateNew;

            // With no matching RS row, the GTIN, tax server, connection-check server and LPFR
            // values stay at their defaults while the server and dates are still filled.
            if (rsParams != null)
            {
                dto.Gtin = rsParams.Gtin;
                dto.TaxServer = rsParams.TaxServer;
                dto.FiscalCheckConnectionServer = rsParams.FiscalCheckConnectionServer;
                dto.IsLPFREnabled = rsParams.IsLPFREnabled.FlagToBoolean();
            }
        }

        private List<CompanySettingsFiscalizationCertificate> GetCertificates()
        {
            var qry = _certificateManager.Get();

            var isRsLocale = UserClaimsHelper.Localization(User) == Localization.Code.RS;
            if (isRsLocale)
            {
                // The navigation is included by its property name only for RS, where the PAC value
                // below is exposed.
                qry = qry.Include($"{nameof(TPaCertificates.THeFiskSettingsRsNavigation)}");
            }

            // Valid compares the current local time with the expiry date, so a certificate
            // expiring at 10:00 shows as valid at 09:59 and not at 10:01.
            var certificates = qry.Select(x => new CompanySettingsFiscalizationCertificate()
            {
                QId = x.AnQid,
                Valid = DateTime.Now <= x.AdDateValidTo,
                CertId = x.AcSerialNumber,
                CertValidity = x.AdDateValidTo,
                IsDefault = x.AcIsDefault == "T",
                Issuer = x.AcIssuerName,
                Note = x.AcNote,
                Pac = isRsLocale ? x.AcPAC : null
            }).ToList();

            return certificates;
        }

        public async Task<CertificateResponse> UploadCertificate(byte[] file, string fileSecret)
        {
            // The password is checked locally first, so a wrong password throws while loading the
            // certificate and the WF API is never called.
            var certFile = new X509Certificate2(file, fileSecret);

            var request = new UploadCertificateRequest()
            {
                Content = file,
                DateValidTo = certFile.NotAfter,
                SerialNumber = certFile.SerialNumber,
                Issuer = certFile.Issuer,
                Password = fileSecret
            };

            var wfResponse = await _WFApiCompanyClient.UploadCertificate(UserClaimsHelper.WFApiData(User, _sessionCache), request);

            // Both error texts are collected, so fiscal errors "A" and error "B" give Errors "A B"
            // and IsSuccessful false.
            var messages = new List<string>();
            if (!string.IsNullOrEmpty(wfResponse.FiscErrors)) messages.Add(wfResponse.FiscErrors);
            if (!string.IsNullOrEmpty(wfResponse.Error)) messages.Add(wfResponse.Error);

            if (messages.Count == 0)
            {
                // Default fiscal values are written only when the remote upload reported no
                // errors, using the configured fiscal URL and reporting path plus the caller's
                // domain and id.
                _vpaSysParamManager.SetDefaultFiscalValues(
                    _appSettings.FiscalUrl,
                    _appSettings.ReportingPath,
                    UserClaimsHelper.Domain(User),
                    UserClaimsHelper.Id(User));

                _unitOfWork.Save();
            }

            var certRes = new CertificateResponse()
            {
                Errors = string.Join(" ", messages),
                IsSuccessful = messages.Count == 0,
                Warnings = wfResponse.fiscWarnings
            };

            // Clearing the user link runs after the save above and its boolean result is not
            // checked, so a failed reset still returns a successful response.
            if (certRes.IsSuccessful)
                await ResetCertUser(certFile.SerialNumber);

            return certRes;
        }

        public bool Update(CompanySettingsFiscalization dto)
        {
            var isRsLocale = UserClaimsHelper.Localization(User) == Localization.Code.RS;

            // The && short-circuits, so a non-RS user gets false and no RS rows are read or
            // written.
            return isRsLocale && UpdateLocaleRs(dto);
        }

        public bool UpdateBasic(VpaSysParam sysParam, CompanySettingsParams settings, CompanySettingsDataUpdate dto)
        {
            var localization = UserClaimsHelper.Localization(User);
            var isUpdated = false;

            // Only the passed sysParam entity is changed, and only for HR, Unknown or Any; an RS
            // user's server URL is left alone here.
            if (sysParam.AcFiscalServer != dto.FiscalServerUrl &&
                (localization == Localization.Code.HR ||
                localization == Localization.Code.Unknown ||
                localization == Localization.Code.Any))
            {
                sysParam.AcFiscalServer = dto.FiscalServerUrl;
                isUpdated = true;
            }

            if (localization == Localization.Code.HR)
                isUpdated = UpdateLocaleHr(settings, dto) || isUpdated;

            return isUpdated;
        }

        private bool UpdateLocaleHr(CompanySettingsParams settings, CompanySettingsDataUpdate dto)
        {
            // When marks and counter are unchanged, only the tip flag and cash limit are compared,
            // and the parameter row is updated only if one of them differs.
            if (settings.FiscalMark1 == dto.FiscalMark1 && settings.FiscalMark2 == dto.FiscalMark2
                && settings.FiscalCounterStart == dto.FiscalCounterStart)
            {
                var theSetParams = _theSetParam2Manager.Get();
                // The boolean is turned into the stored flag form before the comparison, so it is
                // matched against AcFiscaliseTip in the same format.
                var isFiscaliseTipNew = dto.IsFiscaliseTip.BooleanToFlag();

                if (isFiscaliseTipNew != theSetParams.AcFiscaliseTip || dto.MaxCashPayment != theSetParams.AnMaxCashPayment)
                {
                    theSetParams.AcFiscaliseTip = isFiscaliseTipNew;
                    theSetParams.AnMaxCashPayment = dto.MaxCashPayment;

                    _theSetParam2Manager.Update(theSetParams, UserClaimsHelper.Id(User));
                    return true;
                }
                return false;
            }
            // Reached when a mark or the counter start differs; the three values are written to
            // the first sys-param row and true is returned without looking at the tip or
            // cash-limit values.
            TPaSysParam paSysParams;
            paSysParams = _sysParamManager.Get().FirstOrDefault();
            paSysParams.AcFiscalMark1 = dto.FiscalMark1;
            paSysParams.AcFiscalMark2 = dto.FiscalMark2;
            paSysParams.AdFiscStartCounter = dto.FiscalCounterStart;
            _sysParamManager.Update(paSysParams, UserClaimsHelper.Id(User));

            return true;
        }

        private bool UpdateLocaleRs(CompanySettingsFiscalization dto)
        {
            // First throws when no sys-param row exists, unlike the FirstOrDefault reads
            // elsewhere.
            var sysParams = _vpaSysParamManager.Get().First();
            var rsParams = _vpaSysParamManager.GetRsParams();
            if (rsParams == null)
                rsParams = new THeFiskSettingsRs();
            var isUpdated = false;

            if (sysParams.AdFiscalDate != dto.FiscalDate)
            {
                sysParams.AdFiscalDate = dto.FiscalDate;
                isUpdated = true;
            }

            if (sysParams.AdFiscalDateNew != dto.FiscalDateNew)
            {
                sysParams.AdFiscalDateNew = dto.FiscalDateNew;
                isUpdated = true;
            }

            if (sysParams.AcFiscalServer != dto.FiscalServer)
            {
                sysParams.AcFiscalServer = dto.FiscalServer;
                isUpdated = true;
            }

            if (rsParams.AcFiscalTaxServer != dto.TaxServer)
            {
                rsParams.AcFiscalTaxServer = dto.TaxServer;
                isUpdated = true;
            }

            if (rsParams.AcFiscalCheckConnectionServer != dto.FiscalCheckConnectionServer)
            {
                rsParams.AcFiscalCheckConnectionServer = dto.FiscalCheckConnectionServer;
                isUpdated = true;
            }

            // The boolean is turned into the stored flag form before it is compared, so an
            // unchanged setting is not reported as a change.
            var isLPFREnabled = dto.IsLPFREnabled.BooleanToFlag();
            if (rsParams.AcIsLPFREnabled != isLPFREnabled)
            {
                rsParams.AcIsLPFREnabled = isLPFREnabled;
                isUpdated = true;
            }

            if (rsParams.AnGtin != dto.Gtin)
            {
                rsParams.AnGtin = dto.Gtin;
                isUpdated = true;
            }

            // Saving happens only when at least one field differed; if only the GTIN changed, the
            // RS row is updated, saved, and true is returned.
            if (isUpdated)
            {
                _vpaSysParamManager.UpdateRsParams(rsParams);
                _unitOfWork.Save();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Finds the single certificate row with the uploaded serial number and clears its user id
        /// so the stored certificate is no longer tied to a user.
        /// </summary>
        private async Task<bool> ResetCertUser(string serialNumber)
        {
            try
            {
                var cert = await _certificateManager.Get().Where(x => x.AcSerialNumber == serialNumber).SingleOrDefaultAsync();

                cert.AnUserId = null;

                _unitOfWork.Save();

                return true;
            }
            catch (Exception)
            {
                // Any failure, including a missing row or more than one match for the serial
                // number, is turned into false instead of being thrown back to the upload.
                return false;
            }
        }
    }
}
