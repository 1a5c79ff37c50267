using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi
{
    public partial class AutoMapperConfiguration : Profile
    {
 
        /// <summary>
        /// AutoMapper runs this constructor once, when the profile is registered. Each CreateMap
        /// here defines one direction only; a reverse map needs its own CreateMap.
        /// </summary>
        partial void MapMoveItemsAndResidences()
        {
            // Several response members read the same source column. TaxPrice and VATPriceRB both take
            // AnPvocincVat, and BasisForTax and TotalPriceRB both take AnPvocvatbase, so the pairs always
            // carry equal values.
            CreateMap<VHeMoveItemMove, PaMoveItem>()
                .ForMember(s => s.Discount, opt => opt.MapFrom(s => s.AnPvvat))
                .ForMember(s => s.MeasurementUnit, opt => opt.MapFrom(s => s.AcUm))
                .ForMember(s => s.Discount, opt => opt.MapFrom(s => s.AnPvdiscount))
                .ForMember(s => s.VATCode, opt => opt.MapFrom(s => s.AcVatcode))
                .ForMember(s => s.MeasurementUnit, opt => opt.MapFrom(s => s.AcUm))
                .ForMember(s => s.TaxPrice, opt => opt.MapFrom(s => s.AnPvocincVat))
                .ForMember(s => s.TaxPriceSale, opt => opt.MapFrom(s => s.AnPvocvat))
                .ForMember(s => s.BasisForTax, opt => opt.MapFrom(s => s.AnPvocvatbase))
                .ForMember(s => s.PriceForValue, opt => opt.MapFrom(s => s.AnStockPrice))
                .ForMember(s => s.VATCodeTR, opt => opt.MapFrom(s => s.AcVatcodeTr))
                .ForMember(s => s.TotalPriceForReceivedItem, opt => opt.MapFrom(s => s.AnPvocforPay))
                .ForMember(s => s.TotalPriceRB, opt => opt.MapFrom(s => s.AnPvocvatbase))
                .ForMember(s => s.TotalPriceWithVATRB, opt => opt.MapFrom(s => s.AnPvocforPay))
                .ForMember(s => s.VATPriceRB, opt => opt.MapFrom(s => s.AnPvocincVat))
                .ForMember(s => s.WSPrice, opt => opt.MapFrom(s => s.AnWsprice))
                .ForMember(s => s.RTPrice, opt => opt.MapFrom(s => s.AnRtprice))
                .ForMember(s => s.RabateRetail, opt => opt.MapFrom(s => s.AnRebate))
                .ForMember(s => s.SalePrice, opt => opt.MapFrom(s => s.AnSalePrice))
                .ForMember(s => s.RTPriceP, opt => opt.MapFrom(s => s.AnInRtpriceP))
                .ForMember(s => s.Excise, opt => opt.MapFrom(s => s.AnPvocexcise))
                .ForMember(s => s.CostDrv  , opt => opt.MapFrom(s => s.AcCostDrv  ))
                .ForMember(s => s.Value  , opt => opt.MapFrom(s => s.AnValue  ))
                .ForMember(s => s.AnPriceRebate  , opt => opt.MapFrom(s => s.AnPriceRebate))
                .ForMember(s =>  s.SerialNo  , opt => opt.MapFrom(s => s.TheSetItemNavigation != null ? s.TheSetItemNavigation.AcSerialNo : string.Empty))
                .ForMember(s =>  s.DateDue  , opt => opt.MapFrom(s => s.TheSetItemNavigation != null ? s.TheSetItemNavigation.AcDateDue.FlagToBoolean() : false))
                .ForMember(s => s.Ident, opt => opt.MapFrom(s => s.AcIdent))
                .ForMember(s => s.Name, opt => opt.MapFrom(s => s.AcName))
                .ForMember(s => s.Quantity, opt => opt.MapFrom(s => s.AnQty))
                .ForMember(s => s.Price, opt => opt.MapFrom(s => s.AnPrice))
                .ForMember(s => s.PriceWithVAT, opt => opt.MapFrom(s => s.AnRtprice))
                .ForMember(s => s.TotalPrice, opt => opt.MapFrom(s => s.AnPvvatbase))
                .ForMember(s => s.TotalPriceWithVAT, opt => opt.MapFrom(s => s.AnPvforPay))
                .ForMember(s => s.Rabate, opt => opt.MapFrom(s => s.AnRebate1))
                .ForMember(s => s.Rabate1, opt => opt.MapFrom(s => s.AnRebate1))
                .ForMember(s => s.Rabate2, opt => opt.MapFrom(s => s.AnRebate2))
                .ForMember(s => s.Rabate3, opt => opt.MapFrom(s => s.AnRebate3))
                .ForMember(s => s.VAT, opt => opt.MapFrom(s => s.AnVat))
                .ForMember(s => s.VATPrice, opt => opt.MapFrom(s => s.AnPvvat))
                .ForMember(s => s.Department, opt => opt.MapFrom(s => s.AcDept))
                .ForMember(s => s.Unit, opt => opt.MapFrom(s => s.AcUm))
                .ForMember(s => s.Note, opt => opt.MapFrom(s => s.AcNote))
                .ForMember(s => s.DiscountPercentage, opt => opt.MapFrom(s => s.AnRebate))
                .ForMember(s => s.Description, opt => opt.MapFrom(s => s.TheSetItemNavigation != null ? s.TheSetItemNavigation.AcDescr : string.Empty))
                .ForMember(s => s.PriceCurrency, opt => opt.MapFrom(s => s.AnPriceCurrency))
                .ForMember(s => s.Classif, opt => opt.MapFrom(s => s.TheSetItemNavigation != null ? s.TheSetItemNavigation.AcClassif : string.Empty))
                .IgnoreAllNonExisting()
                .ForMember(s => s.RetailPrice, opt => opt.MapFrom(s => s.AnRtprice))
                .ForMember(s => s.SetItemQid, opt => opt.MapFrom(s => s.TheSetItemNavigation != null ? s.TheSetItemNavigation.AnQid : 0))
                .ForMember(s => s.SetItemRTPrice, opt => opt.MapFrom(s => s.TheSetItemNavigation != null ? s.TheSetItemNavigation.AnRtprice : 0))
                .ForMember(s => s.SetItemWSPrice, opt => opt.MapFrom(s => s.TheSetItemNavigation != null ? s.TheSetItemNavigation.AnWsprice : 0))
                .ForMember(s => s.SetItemWSPrice2, opt => opt.MapFrom(s => s.TheSetItemNavigation != null ? s.TheSetItemNavigation.AnWsprice2 : 0))
                .ForMember(s => s.SetItemPrStPrice, opt => opt.MapFrom(s => s.TheSetItemNavigation != null ? s.TheSetItemNavigation.AnPrStPrice : 0))
                .ForMember(s => s.Duty, opt => opt.MapFrom(s => s.AnDuty))
                .ForMember(s => s.Barcode, opt => opt.MapFrom(s => s.TheSetItemNavigation != null ? s.TheSetItemNavigation.AcCode : string.Empty))
                ;

            // Active is true only when acActive is exactly "T". The comparison is case-sensitive
            // and ordinal, so null, lowercase or padded values give false. TempResid instead goes
            // through FlagToBoolean, so the two flags may not read the same input the same way.
            CreateMap<ThrPrsnResid, PersonResidence>()
              .ForMember(s => s.AnQid, opt => opt.MapFrom(s => s.anQId))
              .ForMember(s => s.AnNo, opt => opt.MapFrom(s => s.anId))
              .ForMember(s => s.Worker, opt => opt.MapFrom(s => s.acWorker))
              .ForMember(s => s.Active, opt => opt.MapFrom(s => s.acActive == "T"))
              .ForMember(s => s.Street, opt => opt.MapFrom(s => s.acStreet))
              .ForMember(s => s.Post, opt => opt.MapFrom(s => s.acPost))
              .ForMember(s => s.City, opt => opt.MapFrom(s => s.acCity))
              .ForMember(s => s.Country, opt => opt.MapFrom(s => s.acCountry))
              .ForMember(s => s.DateFrom, opt => opt.MapFrom(s => s.adTempRezDateFrom))
              .ForMember(s => s.DateTo, opt => opt.MapFrom(s => s.adTempRezDateTo))
              .ForMember(s => s.ResidenceType, opt => opt.MapFrom(s => s.anType))
              .ForMember(s => s.TempResid, opt => opt.MapFrom(s => s.acTempResid.FlagToBoolean()))
              ;
            // Only acTempResid is configured explicitly; it turns the boolean back into the stored
            // flag. Every other member is left to AutoMapper's name matching, and the response
            // names (Street, City) differ from the column names (acStreet, acCity); only AnQid,
            // matched without regard to case, fills anQId.
            CreateMap<PersonResidence, ThrPrsnResid>(MemberList.None)
              .ForMember(s => s.acTempResid, opt => opt.MapFrom(s => s.TempResid.BooleanToFlag()))
              ;

        }
    }
}
