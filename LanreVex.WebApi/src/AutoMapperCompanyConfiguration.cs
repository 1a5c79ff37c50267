using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi
{
    /// <summary>
    /// Company settings read from the system parameters (CompanyController.GetCurrentSubjectSettings);
    /// CompanyInfoSettings writes the same columns back.
    /// </summary>
    public class AutoMapperCompanyConfiguration : Profile
    {
        public AutoMapperCompanyConfiguration()
        {
            CreateMap<TPaSysParam, CompanySettings>(MemberList.None)
                .ForMember(d => d.CompanyId, o => o.MapFrom(s => s.AcOurCompany))
                .ForMember(d => d.CompanyPrtTextA, o => o.MapFrom(s => s.AcCompanyPrtTextA))
                .ForMember(d => d.CompanyPrtTextB, o => o.MapFrom(s => s.AcCompanyPrtTextB))
                .ForMember(d => d.FiscalServer, o => o.MapFrom(s => s.AcFiscalServer))
                .ForMember(d => d.FiscalDate, o => o.MapFrom(s => s.AdFiscalDate));

            // CompanyInfoSettings hands the company on to CompanyManager.Update, which takes only
            // the sale method: derived from the VAT flag and the country code, as
            // CompanySettingsV2Service does.
            CreateMap<CompanySettings, THeSetSubj>(MemberList.None)
                .ForMember(d => d.AcSuppSaleMet, o => o.MapFrom(s => WebApiDomain.Helpers.SaleMetHelper.GetSaleMet(s.IsVATObligee,
                    s.CountryCode != null ? SELTATIX.Contracts.Enums.Localization.Parse(s.CountryCode) : default)));
        }
    }
}
