/*
 * Reads and updates company settings held in two system-parameter sources: one projected through
 * AutoMapper into CompanySettingsParams, and a VpaSysParam row with the fiscal server and document
 * print texts. Update compares the request against both and applies the note texts, own-company
 * choice, VAT-payer flag and fiscalization basics. It saves once if any of these changed. A
 * VAT-payer change then also switches the company tax and supplier sale method through the company
 * manager. The getters return null when their source has no row.
 */
using AutoMapper;
using LanreVex.WebApi.Contracts.v2.CompanySettingsV2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain;

using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using Microsoft.AspNetCore.Http;
using System.Security.Claims;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.ProcedureModels;
using SELTATIX.Contracts.Enums;

namespace LanreVex.WebApi.Services.v2.Implementations
{
    public class CompanySettingsV2Service : ICompanySettingsV2Service
    {
        private readonly ITPaSysParamManager _sysParamManager;
        private readonly IMapper _mapper;
        private readonly IVpaSysParamManager _vpaSysParamManager;
        private readonly IUnitOfWork _unitOfWork;
        private readonly ICompanyManager _companyManager;
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly ICompanySettingsFiscalizationV2Service _companySettingsFiscalizationService;

        /// <summary>
        /// Claims of the current request's user, so this works only while an HTTP request is being
        /// served.
        /// </summary>
        private ClaimsPrincipal User => _httpContextAccessor.HttpContext.User;

        public CompanySettingsV2Service(ITPaSysParamManager sysParamManager, IMapper mapper, IVpaSysParamManager vpaSysParamManager,
            IUnitOfWork unitOfWork, ICompanyManager companyManager, IHttpContextAccessor httpContextAccessor,
            ICompanySettingsFiscalizationV2Service companySettingsFiscalizationService)
        {
            _sysParamManager = sysParamManager;
            _mapper = mapper;
            _vpaSysParamManager = vpaSysParamManager;
            _unitOfWork = unitOfWork;
            _companyManager = companyManager;
            _httpContextAccessor = httpContextAccessor;
            _companySettingsFiscalizationService = companySettingsFiscalizationService;
        }

        public CompanySettingsParams GetCompanySettingsParams()
        {
            // Only the first parameter row is read, because ProjectTo builds the mapping into the
            // query; the result is null when there is no row.
            return _mapper.ProjectTo<CompanySettingsParams>(_sysParamManager.Get()).FirstOrDefault();
        }

        public CompanyData GetCompanyData()
        {
            return _vpaSysParamManager.Get()
                .Select(x => new CompanyData()
                {
                    FiscalServer = x.AcFiscalServer,
                    CompanyPrtTextA = x.AcCompanyPrtTextA,
                    CompanyPrtTextB = x.AcCompanyPrtTextB
                })
                .FirstOrDefault();
        }

        public CompanyBasicDataSettings GetCompanyBasicDataSettings(CompanyData companyData, CompanySettingsParams settings)
        {
            return new CompanyBasicDataSettings()
            {
                CompanyId = settings.CompanyId,
                CompanyName = settings.CompanyName,
                VatPayer = settings.VatPayer,
            };
        }

        public CompanyNoteSettings GetCompanyNoteSettings(CompanyData companyData)
        {
            return new CompanyNoteSettings()
            {
                DocumentNoteTop = companyData.CompanyPrtTextA,
                DocumentNoteBottom = companyData.CompanyPrtTextB
            };
        }

        /// <summary>
        /// Returns null on success, or the tax change's error text when its status is not "T".
        /// Order matters: UpdateVatObligee first writes the new flag into settings, so the sale
        /// method and the tax branch both act on it. For example, a switch from payer to non-payer
        /// stores the non-payer sale method, saves, then calls ChangeCompanyTax.
        /// </summary>
        public string Update(CompanySettingsDataUpdate dto)
        {
            // First throws when the parameter source has no row, unlike the FirstOrDefault
            // getters.
            var sysParam = _vpaSysParamManager.Get().First();
            var sys = _sysParamManager.Get();
            var settings = _mapper.ProjectTo<CompanySettingsParams>(sys).FirstOrDefault();
            var locale = UserClaimsHelper.Localization(User);

            bool vatPayerChanged = UpdateVatObligee(settings, dto);
            //Settings
            bool settingsChanged = UpdateCompanyData(sysParam, dto)
                | UpdateCompanySettings(vatPayerChanged, settings, dto)
                | _companySettingsFiscalizationService.UpdateBasic(sysParam, settings, dto);
            // One save covers the texts, company choice, sale method and fiscalization values; the
            // tax switch runs after it.
            if (settingsChanged)
                _unitOfWork.Save();
            ItemChangeTaxResult companyTaxResult = null;
            //Tax
            if (vatPayerChanged)
            {
                companyTaxResult = VatPayerChange(settings, dto);
                if (companyTaxResult != null && companyTaxResult.Status != "T")
                    return companyTaxResult.Error;
            }

            // Reached only when the tax manager returned no result; the sale method is then
            // reconciled from the request's flag and the user's locale.
            if (companyTaxResult == null && vatPayerChanged)
                UpdateSuppSaleMat(dto, locale);
            return null;
        }

        /// <summary>
        /// Each field is written only when it differs, and the result tells Update whether to save.
        /// The company identity is switched through the manager.
        /// </summary>
        private bool UpdateCompanyData(VpaSysParam sysParam, CompanySettingsDataUpdate dto)
        {
            bool changed = false;
            if (dto.DocumentNoteTextA != sysParam.AcCompanyPrtTextA)
            {
                sysParam.AcCompanyPrtTextA = dto.DocumentNoteTextA;
                changed = true;
            }
            if (dto.DocumentNoteTextB != sysParam.AcCompanyPrtTextB)
            {
                sysParam.AcCompanyPrtTextB = dto.DocumentNoteTextB;
                changed = true;
            }

            if (sysParam.AcOurCompany != dto.CompanyId)
            {
                _vpaSysParamManager.ChangeOurCompany(dto.CompanyId);
                changed = true;
            }

            return changed;
        }

        private bool UpdateCompanySettings(bool vatPayerChanged, CompanySettingsParams settings, CompanySettingsDataUpdate dto)
        {
            if (vatPayerChanged)
            {
                // The sale method uses the new flag and the settings' country code, not the user's
                // locale.
                _companyManager.Update(new THeSetSubj()
                {
                    AcSuppSaleMet = SaleMetHelper.GetSaleMet(settings.VatPayer, Localization.Parse(settings.CountryCode))
                }, UserClaimsHelper.Localization(User));
            }

            return vatPayerChanged;
        }

        private bool UpdateVatObligee(CompanySettingsParams settings, CompanySettingsDataUpdate dto)
        {
            if (settings.VatPayer == dto.VatPayer)
                return false;
            settings.VatPayer = dto.VatPayer;

            return true;
        }

        /// <summary>
        /// A new flag of true reverts the company tax and false changes it; the backup option is
        /// used when IdentSettingsState is "backup".
        /// </summary>
        private ItemChangeTaxResult VatPayerChange(CompanySettingsParams settings, CompanySettingsDataUpdate dto)
        {
            if (settings.VatPayer)
            {
                return _companyManager.RevertCompanyTax();
            }
            else if (!settings.VatPayer)
            {
                return _companyManager.ChangeCompanyTax(dto.IdentSettingsState == "backup");
            }

            return null;
        }
        /// <summary>
        /// Only the "D" to "K" and "K" to "D" transitions touch the company tax; any other
        /// difference just reports a change. A missing current company gives a null current method.
        /// </summary>
        private bool UpdateSuppSaleMat(CompanySettingsDataUpdate dto, Localization.Code locale)
        {
            bool changed = false;
            string currentlySetSaleMet = _companyManager.GetCurrentlySetCompany()?.AcSuppSaleMet;
            // Round-trips the locale through its string form to get the Localization value
            // GetSaleMet takes.
            string newSaleMet = SaleMetHelper.GetSaleMet(dto.VatPayer, Localization.Parse(locale.ToString()));

            if (currentlySetSaleMet != newSaleMet)
            {
                if (currentlySetSaleMet == "D" && newSaleMet == "K")
                    _companyManager.ChangeCompanyTax();
                else if (currentlySetSaleMet == "K" && newSaleMet == "D")
                    _companyManager.RevertCompanyTax();

                changed = true;
            }

            return changed;
        }
    }
}
