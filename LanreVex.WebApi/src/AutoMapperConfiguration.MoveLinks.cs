using AutoMapper;
using LanreVex.WebApi.Helpers;
using Newtonsoft.Json.Linq;
using SELTATIX.Contracts.Enums;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi
{
    public partial class AutoMapperConfiguration : Profile
    {
        /// <summary>
        /// AutoMapper runs this constructor once when the profile is registered; every map declared
        /// here becomes part of the shared mapper configuration.
        /// </summary>
        partial void MapMoveLinks()
        {            
            // A missing linked document gives 0 amounts, while missing fiscalisation gives an
            // empty identifier and a null time, so callers cannot tell a zero amount from an
            // absent link by the amounts alone. Value reads AnForPay and BaseAmount reads
            // AnValue, both from the same linked document. Members not listed here are mapped by
            // matching name.
            CreateMap<THeLinkMoveMove, PaLinkMoveMove>()
                  .ForMember(dest => dest.Value, opt => opt.MapFrom(s => s.AclnkkeyNavigation != null ? s.AclnkkeyNavigation.AnForPay : 0))
                  .ForMember(dest => dest.BaseAmount, opt => opt.MapFrom(s => s.AclnkkeyNavigation != null ? s.AclnkkeyNavigation.AnValue : 0))
                  .ForMember(dest => dest.FieldNA, opt => opt.MapFrom(s => s.Anfieldna))
                  .ForMember(dest => dest.FieldNB, opt => opt.MapFrom(s => s.Anfieldnb))
                  .ForMember(dest => dest.FiscalizationCode, opt => opt.MapFrom(s => s.AclnkkeyNavigation != null && s.AclnkkeyNavigation.THeMoveFiscalisation != null ? s.AclnkkeyNavigation.THeMoveFiscalisation.AcJir : string.Empty))
                  .ForMember(dest => dest.SDCTime, opt => opt.MapFrom(s => s.AclnkkeyNavigation != null && s.AclnkkeyNavigation.THeMoveFiscalisation != null ? s.AclnkkeyNavigation.THeMoveFiscalisation.AdSdctime : (DateTime?)null))
                .ForMember(c => c.AcKey,     opt => opt.MapFrom(s => s.Ackey))
                .ForMember(c => c.AcLinkKey, opt => opt.MapFrom(s => s.Aclnkkey))
                .ForMember(c => c.Type, opt => opt.MapFrom(s => s.Actype))
                .ForMember(c => c.DateTimeIns, opt => opt.MapFrom(s => s.Adtimeins))
                .ForMember(c => c.LinkValue, opt => opt.MapFrom(s => s.AcKeyNavigation != null ? s.AcKeyNavigation.AnForPay : 0))
                ;

            // The two sides of the link are read from different navigations: Value takes
            // AnForPay from the AcKey item and BaseAmount takes AnForPay from the AcLnkKey item.
            // AcKey goes to AcLinkKey and AcLnkKey goes to AcKey, so in the shared PaLinkMoveMove
            // shape the linked item becomes the record's own key. Either side missing gives 0, not
            // null.
            CreateMap<THeLinkOrderItemOrderItem, PaLinkMoveMove>()
                  .ForMember(dest => dest.AcLinkKey, opt => opt.MapFrom(s => s.AcKey))
                  .ForMember(dest => dest.AcKey, opt => opt.MapFrom(s => s.AcLnkKey))
                  .ForMember(dest => dest.Type, opt => opt.MapFrom(s => s.AcType))
                  .ForMember(dest => dest.Value, opt => opt.MapFrom(s => s.AcKeyNavigation != null ? s.AcKeyNavigation.AnForPay : 0))
                  .ForMember(dest => dest.BaseAmount, opt => opt.MapFrom(s => s.AcLnkKeyNavigation != null ? s.AcLnkKeyNavigation.AnForPay : 0))
                  .IgnoreAllNonExisting()
                ;

        }
    }
}
