using AutoMapper;
using LanreVex.WebApi.Helpers;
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
        partial void MapStoragesTaxParamsAndCalendar()
        {
            // Only these six members have different names. Any other Storage member maps by
            // matching name or stays at its default.
            CreateMap<TMnStorage, Storage>()
                .ForMember(dest => dest.Url, opt => opt.MapFrom(s => s.AcUrl))
                .ForMember(dest => dest.LoginsQid, opt => opt.MapFrom(s => s.AnLoginsQid))
                .ForMember(dest => dest.Identify, opt => opt.MapFrom(s => s.AcIdentify))
                .ForMember(dest => dest.Guid, opt => opt.MapFrom(s => s.AcGuid))
                .ForMember(s => s.Description, opt => opt.MapFrom(s => s.AcDescription))
                .ForMember(s => s.Name, opt => opt.MapFrom(s => s.AcName))
                ;

            // Each VAT rate becomes 0 when its navigation is null or has no AnVat. A navigation
            // left unloaded by the query also counts as null, so a missing Include gives a zero
            // rate, not an error.
            CreateMap<THeSetParamTax, PaParamTax>()
                .ForMember(dest => dest.GoodsType, opt => opt.MapFrom(s => s.AcGoodsType))
                .ForMember(dest => dest.WayOfSale, opt => opt.MapFrom(s => s.AcWayOfSale))
                .ForMember(dest => dest.TaxTypeGoods, opt => opt.MapFrom(s => s.AcTaxTypeGoods))
                .ForMember(dest => dest.TaxTypeService, opt => opt.MapFrom(s => s.AcTaxTypeService))
                .ForMember(dest => dest.TaxTypeGoodsAsService, opt => opt.MapFrom(s => s.AcTaxTypeGoodsAsService))
                .ForMember(dest => dest.TaxTypeServiceAsGoods, opt => opt.MapFrom(s => s.AcTaxTypeServiceAsGoods))

                .ForMember(dest => dest.TaxTypeGoodsVat, opt => opt.MapFrom(s => (s.AcTaxTypeGoodsNavigation != null && s.AcTaxTypeGoodsNavigation.AnVat != null) ? s.AcTaxTypeGoodsNavigation.AnVat : 0m))
                .ForMember(dest => dest.TaxTypeServiceVat, opt => opt.MapFrom(s => (s.AcTaxTypeServiceNavigation != null && s.AcTaxTypeServiceNavigation.AnVat != null) ? s.AcTaxTypeServiceNavigation.AnVat : 0m))
                .ForMember(dest => dest.TaxTypeServiceAsGoodsVat, opt => opt.MapFrom(s => (s.AcTaxTypeServiceAsGoodsNavigation != null && s.AcTaxTypeServiceAsGoodsNavigation.AnVat != null) ? s.AcTaxTypeServiceAsGoodsNavigation.AnVat : 0m))
                .ForMember(dest => dest.TaxTypeGoodsAsServiceVat, opt => opt.MapFrom(s => (s.AcTaxTypeGoodsAsServiceNavigation != null && s.AcTaxTypeGoodsAsServiceNavigation.AnVat != null) ? s.AcTaxTypeGoodsAsServiceNavigation.AnVat : 0m))
                ;

            // The source names carry the Ac prefix, so each member must be listed explicitly. A
            // new source column will not map by convention.
            CreateMap<VHeSetSubjTrvl, SetSubjTrvl>()
                .ForMember(dest => dest.Name2, opt => opt.MapFrom(v => v.AcName2))
                .ForMember(dest => dest.Name3, opt => opt.MapFrom(v => v.AcName3))
                .ForMember(dest => dest.RegNo, opt => opt.MapFrom(v => v.AcRegNo))
                .ForMember(dest => dest.Subject, opt => opt.MapFrom(v => v.AcSubject))
                .ForMember(dest => dest.SubjTypeBuyer, opt => opt.MapFrom(v => v.AcSubjTypeBuyer))
                .ForMember(dest => dest.SubjTypeSupp, opt => opt.MapFrom(v => v.AcSubjTypeSupp))
                .ForMember(dest => dest.VatcodePrefix, opt => opt.MapFrom(v => v.AcVatcodePrefix))

                .ForMember(dest => dest.Address, opt => opt.MapFrom(v => v.AcAddress))
                .ForMember(dest => dest.City, opt => opt.MapFrom(v => v.AcCity))
                .ForMember(dest => dest.Code, opt => opt.MapFrom(v => v.AcCode))
                .ForMember(dest => dest.Country, opt => opt.MapFrom(v => v.AcCountry))
                .ForMember(dest => dest.Phone, opt => opt.MapFrom(v => v.AcPhone))
                .ForMember(dest => dest.Post, opt => opt.MapFrom(v => v.AcPost))
                .ForMember(dest => dest.ActivityCode, opt => opt.MapFrom(v => v.AcActivityCode))
                ;

            // Forward maps write an event into a calendar row. Members not listed here are matched
            // by identical names.
            CreateMap<EventItem, TTmCalendar>()
                .ForMember(dest => dest.AcName, opt => opt.MapFrom(s => s.Text))
                .ForMember(dest => dest.AcLocation, opt => opt.MapFrom(s => s.Location))
                .ForMember(dest => dest.AnOrganizerId, opt => opt.MapFrom(s => s.OrganizerId))
                .ForMember(dest => dest.AnSequence, opt => opt.MapFrom(s => s.ICalSequence))
                .ForMember(dest => dest.AcCase, opt => opt.MapFrom(s => s.Case))
                .ForMember(dest => dest.AnCalendarQid, opt => opt.MapFrom(s => s.CalendarQId))
                .IgnoreAllNonExisting()
                .ForMember(dest => dest.AnQid, opt => opt.MapFrom(s => s.Id))
                .ForMember(dest => dest.AdTimeIns, opt => opt.Ignore())
                .ForMember(dest => dest.TPACalendar, opt => opt.Ignore());
        }
    }
}
