using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Bics;
using LanreVex.WebApi.Contracts.Estate;
using LanreVex.WebApi.Contracts.Fam;
using LanreVex.WebApi.Contracts.Hr;
using LanreVex.WebApi.Contracts.Inv;
using LanreVex.WebApi.Contracts.Ips;
using LanreVex.WebApi.Contracts.Isp;
using LanreVex.WebApi.Contracts.Ps;
using LanreVex.WebApi.Contracts.Tc;
using LanreVex.WebApi.Contracts.Zf;
using LanreVex.WebApi.Contracts.Bf;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.Hr;
using LanreVex.WebApiDomain.Models.Tc;
using LanreVex.WebApiDomain.Models.Bf;
using LanreVex.WebApiDomain.Models.Custom;
using LanreVex.WebApiDomain.Models.Dic;
using LanreVex.WebApiDomain.Models.Estate;
using LanreVex.WebApiDomain.Models.Ips;
using LanreVex.WebApiDomain.Models.Zf;

namespace LanreVex.WebApi
{
    public partial class AutoMapperConfiguration : Profile
    {
 
        /// <summary>
        /// AutoMapper runs this constructor once, when the profile is registered. Each CreateMap
        /// here defines one direction only; a reverse map needs its own CreateMap.
        /// </summary>
        private void Maps36()
        {
            // Several response members read the same source column. AnAmt and AnPvAmt both take
            // AnPvocincVat, and AnBase and AnPvBase both take AnPvocvatbase, so the pairs always
            // carry equal values.
            CreateMap<VHeMoveItemMove, PaMoveItem>()
                .ForMember(s => s.AnDiscount, opt => opt.MapFrom(s => s.AnPvvat))
                .ForMember(s => s.AcUm, opt => opt.MapFrom(s => s.AcUm))
                .ForMember(s => s.AnDiscount, opt => opt.MapFrom(s => s.AnPvdiscount))
                .ForMember(s => s.AcVatcode, opt => opt.MapFrom(s => s.AcVatcode))
                .ForMember(s => s.AcUm, opt => opt.MapFrom(s => s.AcUm))
                .ForMember(s => s.AnAmt, opt => opt.MapFrom(s => s.AnPvocincVat))
                .ForMember(s => s.AnVat, opt => opt.MapFrom(s => s.AnPvocvat))
                .ForMember(s => s.AnBase, opt => opt.MapFrom(s => s.AnPvocvatbase))
                .ForMember(s => s.AnRtprice, opt => opt.MapFrom(s => s.AnStockPrice))
                .ForMember(s => s.AcVatcodeTr, opt => opt.MapFrom(s => s.AcVatcodeTr))
                .ForMember(s => s.AnPvRtprice, opt => opt.MapFrom(s => s.AnPvocforPay))
                .ForMember(s => s.AnPvBase, opt => opt.MapFrom(s => s.AnPvocvatbase))
                .ForMember(s => s.AnPvAmount, opt => opt.MapFrom(s => s.AnPvocforPay))
                .ForMember(s => s.AnPvAmt, opt => opt.MapFrom(s => s.AnPvocincVat))
                .ForMember(s => s.AnWsPrice, opt => opt.MapFrom(s => s.AnWsprice))
                .ForMember(s => s.AnRtPrice, opt => opt.MapFrom(s => s.AnRtprice))
                .ForMember(s => s.AnRebate, opt => opt.MapFrom(s => s.AnRebate))
                .ForMember(s => s.AnSalePrice, opt => opt.MapFrom(s => s.AnSalePrice))
                .ForMember(s => s.AnInRtpriceP, opt => opt.MapFrom(s => s.AnInRtpriceP))
                .ForMember(s => s.AnPvExcise, opt => opt.MapFrom(s => s.AnPvocexcise))
                .ForMember(s => s.AcCostDrv  , opt => opt.MapFrom(s => s.AcCostDrv  ))
                .ForMember(s => s.AnValue  , opt => opt.MapFrom(s => s.AnValue  ))
                .ForMember(s => s.AnPriceRebate  , opt => opt.MapFrom(s => s.AnPriceRebate))
                .ForMember(s =>  s.AcSerialNo  , opt => opt.MapFrom(s => s.TheSetItemNavigation != null ? s.TheSetItemNavigation.AcSerialNo : string.Empty))
                .ForMember(s =>  s.IsDue  , opt => opt.MapFrom(s => s.TheSetItemNavigation != null ? s.TheSetItemNavigation.AcDateDue.FlagToBoolean() : false))
                ;

            // IsActive is true only when acActive is exactly "T". The comparison is case-sensitive
            // and ordinal, so null, lowercase or padded values give false. TempResid instead goes
            // through FlagToBoolean, so the two flags may not read the same input the same way.
            CreateMap<ThrPrsnResid, PersonResidence>()
              .ForMember(s => s.ResidenceId, opt => opt.MapFrom(s => s.anQId))
              .ForMember(s => s.PersonId, opt => opt.MapFrom(s => s.anId))
              .ForMember(s => s.Worker, opt => opt.MapFrom(s => s.acWorker))
              .ForMember(s => s.IsActive, opt => opt.MapFrom(s => s.acActive == "T"))
              .ForMember(s => s.Street, opt => opt.MapFrom(s => s.acStreet))
              .ForMember(s => s.PostalCode, opt => opt.MapFrom(s => s.acPost))
              .ForMember(s => s.City, opt => opt.MapFrom(s => s.acCity))
              .ForMember(s => s.Country, opt => opt.MapFrom(s => s.acCountry))
              .ForMember(s => s.ResidenceFrom, opt => opt.MapFrom(s => s.adTempRezDateFrom))
              .ForMember(s => s.ResidenceTo, opt => opt.MapFrom(s => s.adTempRezDateTo))
              .ForMember(s => s.ResidenceType, opt => opt.MapFrom(s => s.anType))
              .ForMember(s => s.TempResid, opt => opt.MapFrom(s => s.acTempResid.FlagToBoolean()))
              ;
            // Only acTempResid is configured explicitly; it turns the boolean back into the stored
            // flag. Every other member is left to AutoMapper's name matching, and the response
            // names (ResidenceId, Street, City) differ from the column names (anQId, acStreet,
            // acCity).
            CreateMap<PersonResidence, ThrPrsnResid>()
              .ForMember(s => s.acTempResid, opt => opt.MapFrom(s => s.TempResid.BooleanToFlag()))
              ;

        }
    }
}
