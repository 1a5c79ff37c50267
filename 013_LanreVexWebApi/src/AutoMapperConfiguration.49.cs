using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi
{
    /// <summary>
    /// This profile holds every object map for the service, so any new map belongs in the
    /// constructor.
    /// </summary>
    public partial class AutoMapperConfiguration : Profile
    {
        private void Maps49()
        {
            // Only these four members have different names. Any other Storage member maps by
            // matching name or stays at its default.
            CreateMap<TMnStorage, Storage>()
                .ForMember(dest => dest.Url, opt => opt.MapFrom(s => s.AcUrl))
                .ForMember(dest => dest.RequestId, opt => opt.MapFrom(s => s.AnLoginsQid))
                .ForMember(dest => dest.Identify, opt => opt.MapFrom(s => s.AcIdentify))
                .ForMember(dest => dest.Code, opt => opt.MapFrom(s => s.AcGuid))
                .ForMember(s => s.AcDescription, opt => opt.MapFrom(s => s.AcDescription))
                .ForMember(s => s.AcName, opt => opt.MapFrom(s => s.AcName))
                ;

            // Each VAT rate becomes 0 when its navigation is null or has no AnVat. A navigation
            // left unloaded by the query also counts as null, so a missing Include gives a zero
            // rate, not an error.
            CreateMap<THeSetParamTax, PaParamTax>()
                .ForMember(dest => dest.BuyerCode, opt => opt.MapFrom(s => s.AcGoodsType))
                .ForMember(dest => dest.WayOfSale, opt => opt.MapFrom(s => s.AcWayOfSale))
                .ForMember(dest => dest.TaxTypeGoods, opt => opt.MapFrom(s => s.AcTaxTypeGoods))
                .ForMember(dest => dest.TaxTypeService, opt => opt.MapFrom(s => s.AcTaxTypeService))
                .ForMember(dest => dest.TaxTypeGoodsAsService, opt => opt.MapFrom(s => s.AcTaxTypeGoodsAsService))
                .ForMember(dest => dest.TaxTypeServiceAsGoods, opt => opt.MapFrom(s => s.AcTaxTypeServiceAsGoods))

                .ForMember(dest => dest.Vat, opt => opt.MapFrom(s => (s.AcTaxTypeGoodsNavigation != null && s.AcTaxTypeGoodsNavigation.AnVat != null) ? s.AcTaxTypeGoodsNavigation.AnVat : 0m))
                .ForMember(dest => dest.VatService, opt => opt.MapFrom(s => (s.AcTaxTypeServiceNavigation != null && s.AcTaxTypeServiceNavigation.AnVat != null) ? s.AcTaxTypeServiceNavigation.AnVat : 0m))
                .ForMember(dest => dest.VatServiceAsGoods, opt => opt.MapFrom(s => (s.AcTaxTypeServiceAsGoodsNavigation != null && s.AcTaxTypeServiceAsGoodsNavigation.AnVat != null) ? s.AcTaxTypeServiceAsGoodsNavigation.AnVat : 0m))
                .ForMember(dest => dest.VatGoodsAsService, opt => opt.MapFrom(s => (s.AcTaxTypeGoodsAsServiceNavigation != null && s.AcTaxTypeGoodsAsServiceNavigation.AnVat != null) ? s.AcTaxTypeGoodsAsServiceNavigation.AnVat : 0m))
                ;

            // The destination uses lower-case names, so each member must be listed explicitly. A
            // new source column will not map by convention.
            CreateMap<VHeSetSubjTrvl, SetSubjTrvl>()
                .ForMember(dest => dest.name2, opt => opt.MapFrom(v => v.AcName2))
                .ForMember(dest => dest.name3, opt => opt.MapFrom(v => v.AcName3))
                .ForMember(dest => dest.regno, opt => opt.MapFrom(v => v.AcRegNo))
                .ForMember(dest => dest.subjectno, opt => opt.MapFrom(v => v.AcSubject))
                .ForMember(dest => dest.subjtypebuyer, opt => opt.MapFrom(v => v.AcSubjTypeBuyer))
                .ForMember(dest => dest.subjtypesupp, opt => opt.MapFrom(v => v.AcSubjTypeSupp))
                .ForMember(dest => dest.vatcodeprefix, opt => opt.MapFrom(v => v.AcVatcodePrefix))

                .ForMember(dest => dest.address, opt => opt.MapFrom(v => v.AcAddress))
                .ForMember(dest => dest.city, opt => opt.MapFrom(v => v.AcCity))
                .ForMember(dest => dest.code, opt => opt.MapFrom(v => v.AcCode))
                .ForMember(dest => dest.country, opt => opt.MapFrom(v => v.AcCountry))
                .ForMember(dest => dest.phone, opt => opt.MapFrom(v => v.AcPhone))
                .ForMember(dest => dest.post, opt => opt.MapFrom(v => v.AcPost))
                .ForMember(dest => dest.activitycode, opt => opt.MapFrom(v => v.AcActivityCode))
                ;

            // Forward maps write an event into a calendar row. Members not listed here are matched
            // by identical names.
            CreateMap<EventItem, TTmCalendar>()
                .ForMember(dest => dest.AcName, opt => opt.MapFrom(s => s.Text))
                .ForMember(dest => dest.AcLocation, opt => opt.MapFrom(s => s.Location))
                .ForMember(dest => dest.AnOrganizerId, opt => opt.MapFrom(s => s.OrganizerId))
                .ForMember(dest => dest.IICalSeq, opt => opt.MapFrom(s => s.ICalSequence))
                .ForMember(dest => dest.AcCase, opt => opt.MapFrom(s => s.Case))
                ;
        }
    }
}
