using System.Linq;
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Extensions;

namespace LanreVex.WebApi
{
    public partial class AutoMapperConfiguration: Profile
    {
        #region Ctor
        /// <summary>
        /// Constructs the profile; AutoMapper registers these maps when it loads the profile.
        /// </summary>
        private void Maps10()
        {
            // Maps an ERP stock item to the service's item record. Flags stored as "T" become
            // true; any other value, including null, becomes false. When TypeNavigation is null,
            // both type flags map to false and TypeCode to an empty string rather than null.
            // VatCodeReceiver is trimmed and falls back to an empty string when the VAT link or
            // its receiver value is missing. The price fields are cast to decimal explicitly.
            // DefStockId holds the sum of AnStock over all VHeSetItemStock rows, not an id. It is
            // zero when that collection is null or empty, so two rows with stock 5 and 3 give 8.
            // HexColor is an empty string when AnColorCode has no value; otherwise
            // ToHexColorNullable produces it.
            CreateMap<THeSetItem, PaSetItemInt>()
                .ForMember(p => p.Type, opt => opt.MapFrom(s => s.TypeNavigation))
                .ForMember(p => p.IsGoodsAsService, opt => opt.MapFrom(s => s.TypeNavigation != null ? s.TypeNavigation.AcGoodsAsService == "T" : default(bool)))
                .ForMember(p => p.IsServiceAsGoods, opt => opt.MapFrom(s => s.TypeNavigation != null ? s.TypeNavigation.AcServiceAsGoods == "T" : default(bool)))
                .ForMember(p => p.TypeCode, opt => opt.MapFrom(s => s.TypeNavigation != null ? s.TypeNavigation.AcType : string.Empty))
                .ForMember(p => p.IsPackingCost, opt => opt.MapFrom(s => s.AcPacking == "T"))
                .ForMember(p => p.IsActive, opt => opt.MapFrom(s => s.AcActive == "T"))
                .ForMember(p => p.Tax, opt => opt.MapFrom(s =>  s.VatCodeNavigation))
                .ForMember(p => p.Category, opt => opt.MapFrom(s => s.CategoryNavigation))
                .ForMember(p => p.SecondaryCategory, opt => opt.MapFrom(s => s.SecondaryCategoryNavigation))
                .ForMember(p => p.VatCode, opt => opt.MapFrom(s => s.AcVatcode))
                .ForMember(p => p.VatCodeReceiver, opt => opt.MapFrom(s => s.VatCodeNavigation != null && !string.IsNullOrEmpty(s.VatCodeNavigation.AcVatcalcReceiver) ? s.VatCodeNavigation.AcVatcalcReceiver.Trim() : string.Empty))
                .ForMember(p => p.ReportCode, opt => opt.MapFrom(s => s.AcVatcodeReceive))
                .ForMember(p => p.Classif, opt => opt.MapFrom(s => s.AcClassif))
                .ForMember(p => p.SecondClassif, opt => opt.MapFrom(s => s.AcClassif2))
                .ForMember(p => p.WsPrice, opt => opt.MapFrom(s => (decimal)s.AnWsprice))
                .ForMember(p => p.WsPrice2, opt => opt.MapFrom(s => (decimal)s.AnWsprice2))
                .ForMember(p => p.RtPrice, opt => opt.MapFrom(s => (decimal)s.AnRtprice))
                .ForMember(p => p.PurchasePrice, opt => opt.MapFrom(s => (decimal)s.AnPriceSupp))
                .ForMember(p => p.ProductionStandardCostPrice, opt => opt.MapFrom(s => (decimal)s.AnPrStPrice))
                .ForMember(p => p.ForSubject, opt => opt.MapFrom(s => s.AcForSubject))
                .ForMember(p => p.ProductionStandardTime, opt => opt.MapFrom(s => s.AnPrstTime))
                .ForMember(p => p.AdminCode, opt => opt.MapFrom(s => s.AcCode))
                .ForMember(p => p.DefStockId, opt => opt.MapFrom(s => s.VHeSetItemStock != null ? s.VHeSetItemStock.Sum(i => i.AnStock) : default(decimal)))
                .ForMember(p => p.Dept, opt => opt.MapFrom(s => s.AcDept))
                .ForMember(p => p.CostDrv, opt => opt.MapFrom(s => s.AcCostDrv))
                .ForMember(p => p.CustTariff, opt => opt.MapFrom(s => s.AcCustTariff))
                .ForMember(p => p.DimWeight, opt => opt.MapFrom(s => s.AnDimWeight))
                .ForMember(p => p.DimWeightBrutto, opt => opt.MapFrom(s => s.AnDimWeightBrutto))
                .ForMember(p => p.HexColor, opt => opt.MapFrom(s => s.AnColorCode.HasValue ? s.AnColorCode.ToHexColorNullable() : string.Empty))
                .ForMember(p => p.CountsInPack, opt => opt.MapFrom(s => s.THeSetAssPack))
                .ForMember(p => p.Um, opt => opt.MapFrom(s => s.AcUm))
                .ForMember(p => p.Crs, opt => opt.MapFrom(s => s.AcCurrency))
                .ForMember(x => x.AcPrstUmtime, opt => opt.MapFrom(s => s.AcPrstUmtime))
                .ForMember(x => x.AnPlucode, opt => opt.MapFrom(s => s.AnPlucode))
                .ForMember(x => x.AnUmtoUm2, opt => opt.MapFrom(s => s.AnUmtoUm2))
                .ForMember(x => x.AnUmtoUm3, opt => opt.MapFrom(s => s.AnUmtoUm3))
                .ForMember(x => x.AcNote, opt => opt.MapFrom(s => s.AcNote))
                .ForMember(x => x.AnExcise, opt => opt.MapFrom(s => (decimal)s.AnExcise))
                .ForMember(x => x.AnExciseP, opt => opt.MapFrom(s => (decimal)s.AnExciseP))
                .ForMember(x => x.AnWasteQty, opt => opt.MapFrom(s => s.AnWasteQty))
                .ForMember(x => x.AcDocTypeProd, opt => opt.MapFrom(s => s.AcDocTypeProd))
                .ForMember(x => x.AcOrderTransInMf, opt => opt.MapFrom(s => s.AcOrderTransInMf))
                .ForMember(x => x.AnPrStOptimalQty, opt => opt.MapFrom(s => s.AnPrStOptimalQty))
                .ForMember(x => x.AnQtySeries, opt => opt.MapFrom(s => s.AnQtySeries))
                .ForMember(x => x.AdDiscountBegin, opt => opt.MapFrom(s => s.AdDiscountBegin))
                .ForMember(x => x.AdDiscountEnd, opt => opt.MapFrom(s => s.AdDiscountEnd));
        }
        #endregion //Ctor
    }
}
