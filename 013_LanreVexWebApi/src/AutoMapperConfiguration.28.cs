using AutoMapper;
using Newtonsoft.Json.Linq;
using SELTATIX.Contracts.Enums;
using SELTATIX.Exports.HIR;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Infrastructure;
using LanreVex.WebApiDomain.Filters;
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
        private void Maps28()
        {            
            // A missing linked document gives 0 amounts, while missing fiscalisation gives an
            // empty identifier and a null time, so callers cannot tell a zero amount from an
            // absent link by the amounts alone. AmForValueLc reads AnForPay and AmValueLc reads
            // AnValue, both from the same linked document. Members not listed here are mapped by
            // matching name.
            CreateMap<THeLinkMoveMove, PaLinkMoveMove>()
                  .ForMember(dest => dest.AmForValueLc, opt => opt.MapFrom(s => s.AclnkkeyNavigation != null ? s.AclnkkeyNavigation.AnForPay : 0))
                  .ForMember(dest => dest.AmValueLc, opt => opt.MapFrom(s => s.AclnkkeyNavigation != null ? s.AclnkkeyNavigation.AnValue : 0))
                  .ForMember(dest => dest.AnField1, opt => opt.MapFrom(s => s.Anfieldna))
                  .ForMember(dest => dest.AnField2, opt => opt.MapFrom(s => s.Anfieldnb))
                  .ForMember(dest => dest.AcIdentForDayov, opt => opt.MapFrom(s => s.AclnkkeyNavigation != null && s.AclnkkeyNavigation.THeMoveFiscalisation != null ? s.AclnkkeyNavigation.THeMoveFiscalisation.AcJir : string.Empty))
                  .ForMember(dest => dest.AdSecIdentForDayov, opt => opt.MapFrom(s => s.AclnkkeyNavigation != null && s.AclnkkeyNavigation.THeMoveFiscalisation != null ? s.AclnkkeyNavigation.THeMoveFiscalisation.AdSdctime : (DateTime?)null))
                .ForMember(c => c.AcKey,     opt => opt.MapFrom(s => s.Ackey))
                .ForMember(c => c.AcLnkKey,  opt => opt.MapFrom(s => s.Aclnkkey))
                .ForMember(c => c.AcType,    opt => opt.MapFrom(s => s.Actype))
                .ForMember(c => c.AdTimeIns, opt => opt.MapFrom(s => s.Adtimeins))
                .ForMember(c => c.AnLinkAmount, opt => opt.MapFrom(s => s.AcKeyNavigation != null ? s.AcKeyNavigation.AnForPay : 0))
                ;

            // The two sides of the link are read from different navigations: AmForValueLc takes
            // AnForPay from the AcKey item and AmValueLc takes AnForPay from the AcLnkKey item.
            // AcKey goes to AcFromKey and AcLnkKey goes to AcKey, so in the shared PaLinkMoveMove
            // shape the linked item becomes the record's own key. Either side missing gives 0, not
            // null.
            CreateMap<THeLinkOrderItemOrderItem, PaLinkMoveMove>()
                  .ForMember(dest => dest.AcFromKey, opt => opt.MapFrom(s => s.AcKey))
                  .ForMember(dest => dest.AcKey, opt => opt.MapFrom(s => s.AcLnkKey))
                  .ForMember(dest => dest.AcType, opt => opt.MapFrom(s => s.AcType))
                  .ForMember(dest => dest.AmForValueLc, opt => opt.MapFrom(s => s.AcKeyNavigation != null ? s.AcKeyNavigation.AnForPay : 0))
                  .ForMember(dest => dest.AmValueLc, opt => opt.MapFrom(s => s.AcLnkKeyNavigation != null ? s.AcLnkKeyNavigation.AnForPay : 0))
                ;

        }
    }
}
