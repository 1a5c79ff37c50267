using System.Linq;
using AutoMapper;
using LanreVex.WebApi.Helpers;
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
        partial void MapStockItems()
        {
            // Maps an ERP stock item to the service's item record. Flags stored as "T" become
            // true; any other value, including null, becomes false. When TypeNavigation is null,
            // SetOfItemType maps to an empty string rather than null.
            // VatcalcReceiver is trimmed and falls back to an empty string when the VAT link or
            // its receiver value is missing. The price fields are cast to decimal explicitly.
            // Stock holds the sum of AnStock over all VHeSetItemStock rows. It is
            // zero when that collection is null or empty, so two rows with stock 5 and 3 give 8.
            // ColorCode is an empty string when AnColorCode has no value; otherwise
            // ToHexColorNullable produces it.
            CreateMap<THeSetItem, PaSetItemInt>()
                .ForMember(p => p.SetItemType, opt => opt.MapFrom(s => s.TypeNavigation))
                .ForMember(p => p.SetOfItemType, opt => opt.MapFrom(s => s.TypeNavigation != null ? s.TypeNavigation.AcType : string.Empty))
                .ForMember(p => p.IsActive, opt => opt.MapFrom(s => s.AcActive == "T"))
                .ForMember(p => p.Tax, opt => opt.MapFrom(s =>  s.VatCodeNavigation))
                .ForMember(p => p.SetItemCategory, opt => opt.MapFrom(s => s.CategoryNavigation))
                .ForMember(p => p.SetItemSecondaryCategory, opt => opt.MapFrom(s => s.SecondaryCategoryNavigation))
                .ForMember(p => p.VATCode, opt => opt.MapFrom(s => s.AcVatcode))
                .ForMember(p => p.VatcalcReceiver, opt => opt.MapFrom(s => s.VatCodeNavigation != null && !string.IsNullOrEmpty(s.VatCodeNavigation.AcVatcalcReceiver) ? s.VatCodeNavigation.AcVatcalcReceiver.Trim() : string.Empty))
                .ForMember(p => p.VATCodeTR, opt => opt.MapFrom(s => s.AcVatcodeReceive))
                .ForMember(p => p.Classif, opt => opt.MapFrom(s => s.AcClassif))
                .ForMember(p => p.Classif2, opt => opt.MapFrom(s => s.AcClassif2))
                .ForMember(p => p.WSPrice, opt => opt.MapFrom(s => (decimal)s.AnWsprice))
                .ForMember(p => p.WSPrice2, opt => opt.MapFrom(s => (decimal)s.AnWsprice2))
                .ForMember(p => p.RetailPrice, opt => opt.MapFrom(s => (decimal)s.AnRtprice))
                .ForMember(p => p.SuppliersPrice, opt => opt.MapFrom(s => (decimal)s.AnPriceSupp))
                .ForMember(p => p.PrStPrice, opt => opt.MapFrom(s => (decimal)s.AnPrStPrice))
                .ForMember(p => p.ForSubject, opt => opt.MapFrom(s => s.AcForSubject))
                .ForMember(p => p.PrstTime, opt => opt.MapFrom(s => s.AnPrstTime))
                .ForMember(p => p.Code, opt => opt.MapFrom(s => s.AcCode))
                .ForMember(p => p.Stock, opt => opt.MapFrom(s => s.VHeSetItemStock != null ? s.VHeSetItemStock.Sum(i => i.AnStock) : default(decimal)))
                .ForMember(p => p.Department, opt => opt.MapFrom(s => s.AcDept))
                .ForMember(p => p.CostDrv, opt => opt.MapFrom(s => s.AcCostDrv))
                .ForMember(p => p.CustTariff, opt => opt.MapFrom(s => s.AcCustTariff))
                .ForMember(p => p.WeightNet, opt => opt.MapFrom(s => s.AnDimWeight))
                .ForMember(p => p.WeightGross, opt => opt.MapFrom(s => s.AnDimWeightBrutto))
                .ForMember(p => p.ColorCode, opt => opt.MapFrom(s => s.AnColorCode.HasValue ? s.AnColorCode.ToHexColorNullable() : string.Empty))
                .ForMember(p => p.AssPacks, opt => opt.MapFrom(s => s.THeSetAssPack))
                .ForMember(p => p.Unit, opt => opt.MapFrom(s => s.AcUm))
                .ForMember(p => p.Currency, opt => opt.MapFrom(s => s.AcCurrency))
                .ForMember(x => x.PrstUMTime, opt => opt.MapFrom(s => s.AcPrstUmtime))
                .ForMember(x => x.PluCode, opt => opt.MapFrom(s => (int?)s.AnPlucode))
                .ForMember(x => x.UmtoUm2, opt => opt.MapFrom(s => s.AnUmtoUm2))
                .ForMember(x => x.UmToUm3, opt => opt.MapFrom(s => s.AnUmtoUm3))
                .ForMember(x => x.Note, opt => opt.MapFrom(s => s.AcNote))
                .ForMember(x => x.Excise, opt => opt.MapFrom(s => (decimal)s.AnExcise))
                .ForMember(x => x.ExciseP, opt => opt.MapFrom(s => (decimal)s.AnExciseP))
                .ForMember(x => x.WasteQty, opt => opt.MapFrom(s => s.AnWasteQty))
                .ForMember(x => x.DocTypeProd, opt => opt.MapFrom(s => s.AcDocTypeProd))
                .ForMember(x => x.OrderTransInMF, opt => opt.MapFrom(s => s.AcOrderTransInMf))
                .ForMember(x => x.PrStOptimalQty, opt => opt.MapFrom(s => s.AnPrStOptimalQty))
                .ForMember(x => x.QtySeries, opt => opt.MapFrom(s => s.AnQtySeries))
                .ForMember(x => x.DiscountBegin, opt => opt.MapFrom(s => s.AdDiscountBegin))
                .ForMember(x => x.DiscountEnd, opt => opt.MapFrom(s => s.AdDiscountEnd))
                .ForMember(x => x.Ident, opt => opt.MapFrom(s => s.AcIdent))
                .ForMember(x => x.Name, opt => opt.MapFrom(s => s.AcName))
                .ForMember(x => x.Column, opt => opt.MapFrom(s => s.AcColumn))
                .ForMember(x => x.SetOfItem, opt => opt.MapFrom(s => s.AcSetOfItem))
                .ForMember(x => x.Supplier, opt => opt.MapFrom(s => s.AcSupplier))
                .ForMember(x => x.Barcode, opt => opt.MapFrom(s => s.AcBarCode))
                .ForMember(x => x.Discount, opt => opt.MapFrom(s => s.AnDiscount))
                .ForMember(x => x.Rebate, opt => opt.MapFrom(s => (decimal)s.AnRebate))
                .ForMember(x => x.Active, opt => opt.MapFrom(s => s.AcActive))
                .ForMember(x => x.Price, opt => opt.MapFrom(s => (decimal)s.AnPrice))
                .ForMember(x => x.VAT, opt => opt.MapFrom(s => s.AnVat))
                .ForMember(x => x.VATReceive, opt => opt.MapFrom(s => s.AnVatreceive))
                .ForMember(x => x.SerialNo, opt => opt.MapFrom(s => s.AcSerialNo))
                .ForMember(x => x.SerialnoDueType, opt => opt.MapFrom(s => s.AcSerialnoDueType))
                .ForMember(x => x.MonthDue, opt => opt.MapFrom(s => s.AnMonthDue))
                .ForMember(x => x.SellingPrice, opt => opt.MapFrom(s => s.AnSalePrice))
                .ForMember(x => x.DateDue, opt => opt.MapFrom(s => s.AcDateDue == "T"))
                .IgnoreAllNonExisting();

            // The stock, stock card and serial-number stock rows SetItemController projects: the
            // contracts keep the result columns' names, the stock row's float prices cast to
            // decimal. The stock row's reserved quantity and department come from no column.
            CreateMap<MovePrtActStockPrt, PaMovePrtActStockPrt>()
                .ForMember(x => x.AnBuyPrice, opt => opt.MapFrom(s => (decimal?)s.AnBuyPrice))
                .ForMember(x => x.AnLastPrice, opt => opt.MapFrom(s => (decimal?)s.AnLastPrice))
                .ForMember(x => x.AnValue, opt => opt.MapFrom(s => (decimal?)s.AnValue))
                .ForMember(x => x.AnWSPrice, opt => opt.MapFrom(s => (decimal?)s.AnWSPrice))
                .ForMember(x => x.AnWSPrice2, opt => opt.MapFrom(s => (decimal?)s.AnWSPrice2))
                .ForMember(x => x.AnRetailPrice, opt => opt.MapFrom(s => (decimal?)s.AnRetailPrice))
                .IgnoreAllNonExisting();
            CreateMap<MoveStorJournalPrt, PaMoveStorJournalPrt>();
            CreateMap<SetItemSerialNumberStock, PaStockSerialNumbers>();
        }
        #endregion //Ctor
    }
}
