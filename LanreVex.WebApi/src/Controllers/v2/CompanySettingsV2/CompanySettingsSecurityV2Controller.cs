/*
 * Serves api/v2/company-settings/security, reading and writing password rules, the company
 * auto-logout value and MFA token settings, which are held in two system parameter tables and the
 * company record. Reads take the first row of each parameter table. Writes go through
 * UpdateCompanySecuritySettings, which updates all three sources and then calls Save once. A
 * change that moves MFA token validity to or from -1 runs inside _mfaService.AuthAction together
 * with the caller's MFA request instead of running directly, and every change through mfa-validity
 * does the same.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2.CompanySettingsV2;
using LanreVex.WebApi.Security;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApi.Contracts.MFA;
using Microsoft.Net.Http.Headers;
using LanreVex.WebApi.Services.Interfaces;

namespace LanreVex.WebApi.Controllers.v2.CompanySettingsV2
{
    [SeltatixAuthorize]
    [ApiController]
    [Route("api/v2/company-settings/security")]
    public class CompanySettingsSecurityV2Controller : ControllerBase
    {
        private readonly ITPaSysParamManager _sysParamManager;
        private readonly ITPaSysParamSysManager _sysParamSysManager;
        private readonly ICompanyManager _companyManager;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMFAService _mfaService;

        public CompanySettingsSecurityV2Controller(ITPaSysParamManager sysParamManager, ITPaSysParamSysManager sysParamSysManager, ICompanyManager companyManager, IUnitOfWork unitOfWork, IMFAService mfaService)
        {
            _sysParamManager = sysParamManager;
            _sysParamSysManager = sysParamSysManager;
            _companyManager = companyManager;
            _unitOfWork = unitOfWork;
            _mfaService = mfaService;
        }

        [HttpGet]
        public ActionResult<CompanySettingsSecurityData> Get()
        {
            return new CompanySettingsSecurityData()
            {
                Security = GetCompanySecurity()
            };
        }

        [HttpPut]
        public async Task<ActionResult<MFAValidateTokenResult>> Update(CompanySecuritySettingsUpdateMfaAuth req)
        {
            // -1 is the sentinel checked on both sides; for example, stored -1 with requested 24,
            // or stored 24 with requested -1, needs MFA confirmation, while stored 12 with
            // requested 24 updates directly.
            const int invalidVal = -1;

            // Only the first row's stored validity is compared with the request.
            var mfaAuthSettingValue = _sysParamSysManager.Get().Select(x => x.AnMfavalidHours).FirstOrDefault();

            if ((mfaAuthSettingValue == invalidVal && req.Dto.MfaTokenValidity != invalidVal) ||
                (mfaAuthSettingValue != invalidVal && req.Dto.MfaTokenValidity == invalidVal))
            {
                // The update is handed to AuthAction as a delegate together with the MFA request
                // and the caller's username and domain, and AuthAction's result is returned
                // instead of Ok.
                var result = await _mfaService.AuthAction(() =>
                {
                    UpdateCompanySecuritySettings(req.Dto);
                },
                    req.MfaRequest, UserClaimsHelper.Username(User), UserClaimsHelper.Domain(User));

                return result;
            }

            // When the sentinel is not crossed, the settings are written immediately and a 200
            // with no body is returned.
            UpdateCompanySecuritySettings(req.Dto);

            return Ok();
        }

        [HttpPut("mfa-validity")]
        public async Task<ActionResult<MFAValidateTokenResult>> UpdateMfaValidity(CompanySecurityMfaValidityReq dto)
        {
            // Unlike Update, this endpoint always goes through AuthAction, and Save is called
            // inside the delegate.
            var result = await _mfaService.AuthAction(() =>
            {
                _sysParamSysManager.SetMFAParams(new MFASysParamSysFields()
                {
                    MFATokenLength = dto.MfaTokenLength, 
                    MFATokenValidHours = dto.MfaTokenValidity
                });
                _unitOfWork.Save();
            },
            dto.MfaRequest, UserClaimsHelper.Username(User), UserClaimsHelper.Domain(User));

            return result;
        }

        private CompanySecuritySettings GetCompanySecurity()
        {
            var pwdSettings = _sysParamManager.Get()
                .Select(s => new PasswordSysParamFields
                {
                    Entropy = s.AnPassEntropy,
                    MinLength = s.AnMinLenOfPassword,
                    ValidityDays = s.AnPassValidDays,
                    ValidityDaysCheck = s.AnPassValidDaysChk
                }).FirstOrDefault();

            var mfaSettings = _sysParamSysManager.Get()
                .Select(s => new MFASysParamSysFields
                {
                    MFATokenLength = s.AnMfatokenLen,
                    MFATokenValidHours = s.AnMfavalidHours
                }).FirstOrDefault();

            // Password fields come from the first TPaSysParam row, MFA fields from the first
            // system row, and auto-logout from the company manager.
            return new CompanySecuritySettings()
            {
                PasswordEntropy = pwdSettings.Entropy,
                MinPasswordLength = pwdSettings.MinLength,
                AutoLogout = _companyManager.GetAutoLogoffValue(),
                PasswordValidity = pwdSettings.ValidityDays,
                PasswordExpirationAlert = pwdSettings.ValidityDaysCheck,
                MfaTokenValidity = mfaSettings.MFATokenValidHours,
                MfaTokenLength = mfaSettings.MFATokenLength
            };
        }

        private void UpdateCompanySecuritySettings(CompanySecuritySettingsUpdate dto)
        {
            // Auto-logout is written to the company only when supplied, but the possibly null
            // value is still passed to SetPasswordParams.
            if (dto.AutoLogout.HasValue)
            {
                _companyManager.SetAutoLogoffValue(dto.AutoLogout.Value);
            }
            _sysParamManager.SetPasswordParams(new PasswordSysParamFields()
            {
                AutoLogoff = dto.AutoLogout,
                Entropy = dto.PasswordEntropy,
                MinLength = dto.MinPasswordLength,
                ValidityDays = dto.PasswordValidity,
                ValidityDaysCheck = dto.PasswordExpirationAlert
            });
            _sysParamSysManager.SetMFAParams(new MFASysParamSysFields()
            {
                MFATokenLength = dto.MfaTokenLength,
                MFATokenValidHours = dto.MfaTokenValidity
            });
            // One Save follows all three writes, so they are persisted by the same unit of work
            // call.
            _unitOfWork.Save();
        }
    }
}
