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
        public AutoMapperConfiguration()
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

            // AlVat dereferences AcOurCompanyNavigation without a null check, unlike
            // AcIsoCodeCountry and the company code and name below, so a settings row loaded
            // without its company throws here. A missing country passes default(Localization.Code)
            // to IsVATObligee instead of a parsed ISO code. The logo is sent as Base64 text, so
            // three stored bytes become four characters, and a null image gives an empty string
            // rather than null.
            CreateMap<VpaSysParam, PaSysParams>()
                   .ForMember(dest => dest.AcDefaultVatCode, opt => opt.MapFrom(s => s.AcVatcodeDefault))
                   .ForMember(dest => dest.AcDefaultListOfMaterials, opt => opt.MapFrom(s => s.AcSetOfItem))
                   .ForMember(dest => dest.AnDecPlacesValue, opt => opt.MapFrom(s => s.AnDecPlacesValue))
                   .ForMember(dest => dest.AnDecPlacesPrice, opt => opt.MapFrom(s => s.AnDecPlacesPrice))
                   .ForMember(dest => dest.AnDecPlacesQty, opt => opt.MapFrom(s => s.AnDecPlacesQty))
                   .ForMember(dest => dest.AcBase64CompanyLogo, opt => opt.MapFrom(s => s.AcCompanyImage != null ? Convert.ToBase64String(s.AcCompanyImage) : string.Empty))
                   .ForMember(dest => dest.AlVat, opt => opt.MapFrom(s => s.AcOurCompanyNavigation.AcSuppSaleMet.IsVATObligee(s.AcOurCompanyNavigation.AcCountryNavigation != null ? Localization.Parse(s.AcOurCompanyNavigation.AcCountryNavigation.AcIsocode) : default(Localization.Code))))
                   .ForMember(dest => dest.AnMinLenOfPassword, opt => opt.MapFrom(s => s.AnMinLenOfPassword))
                   .ForMember(dest => dest.AcPrimaryCurrency, opt => opt.MapFrom(s => s.AcPrimCurrency))
                   .ForMember(dest => dest.AnDefDaysForOrderValid, opt => opt.MapFrom(s => s.AnDefDaysForOrderValid))
                   .ForMember(dest => dest.AcIsoCountryCode, opt => opt.MapFrom(s => s.AcOurCompanyNavigation != null && s.AcOurCompanyNavigation.AcCountryNavigation != null ? s.AcOurCompanyNavigation.AcCountryNavigation.AcIsocode : (string)null))                   
                   .ForMember(dest => dest.AcOurCompanyCode, opt => opt.MapFrom(s => s.AcOurCompanyNavigation != null ? s.AcOurCompanyNavigation.AcCode : string.Empty))
                   .ForMember(dest => dest.AcOurCompanyName, opt => opt.MapFrom(s => s.AcOurCompanyNavigation != null ? s.AcOurCompanyNavigation.AcName2 : string.Empty))
                   .ForMember(dest => dest.AcCountry, opt => opt.MapFrom(s => s.AcCountry))
                   .ForMember(dest => dest.AnDocKeyLenYear, opt => opt.MapFrom(s => s.AnDocKeyLenYear))
                   .ForMember(dest => dest.AnDocKeyLenDocType, opt => opt.MapFrom(s => s.AnDocKeyLenDocType))
                   .ForMember(dest => dest.AnDocKeyLenNumber, opt => opt.MapFrom(s => s.AnDocKeyLenNumber))
                   .ForMember(dest => dest.AnRoundingT, opt => opt.MapFrom(s => s.AnRoundT))
                   .ForMember(dest => dest.AnRoundingValue, opt => opt.MapFrom(s => s.AnRoundValue))
                   .ForMember(dest => dest.AnRoundingPrice, opt => opt.MapFrom(s => s.AnRoundPrice))
                   .ForMember(dest => dest.AnRoundingTfc, opt => opt.MapFrom(s => s.AnRoundTfc))
                   .ForMember(dest => dest.AnRoundingValueOc, opt => opt.MapFrom(s => s.AnRoundValueOc))
                   .ForMember(dest => dest.AnRoundingReceiving, opt => opt.MapFrom(s => s.AnRoundReceiving))
                   .ForMember(dest => dest.AnRoundingPos, opt => opt.MapFrom(s => s.AnRoundPos))
                   .ForMember(dest => dest.AnRoundingPosItem, opt => opt.MapFrom(s => s.AnRoundPosItem))                
                   ;
        }
    }
}
