using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi
{
    /// <summary>
    /// This profile holds every source-to-contract map for moves, move lines, inventory links and
    /// document types. Single-character flag columns are turned into booleans through
    /// BooleanHelper.FlagToBoolean.
    /// </summary>
    public class AutoMapperConfiguration : Profile
    {
        public AutoMapperConfiguration() 
        {
            // Kind comes from AcTransfer and KindDescription from AcIdentType. OrderIdent takes
            // the numeric AnIdent, and OrderKey takes AcMkey.
            CreateMap<VRwTrvl, PaMove>()
                .ForMember(dest => dest.ID, opt => opt.MapFrom(s => s.AnID))
                .ForMember(dest => dest.Date, opt => opt.MapFrom(s => s.AdDate))
                .ForMember(dest => dest.Kind, opt => opt.MapFrom(s => s.AcTransfer))
                .ForMember(dest => dest.KindDescription, opt => opt.MapFrom(s => s.AcIdentType))
                .ForMember(dest => dest.Key, opt => opt.MapFrom(s => s.AcKey))
                .ForMember(dest => dest.KeyView, opt => opt.MapFrom(s => s.AcKeyView))
                .ForMember(dest => dest.DocTypeIdent, opt => opt.MapFrom(s => s.AcDocType))
                .ForMember(dest => dest.DocTypeName, opt => opt.MapFrom(s => s.AcDocTypeName))
                .ForMember(dest => dest.PartnerIdent, opt => opt.MapFrom(s => s.AcIdent))
                .ForMember(dest => dest.PartnerName, opt => opt.MapFrom(s => s.AcName))
                .ForMember(dest => dest.Currency, opt => opt.MapFrom(s => s.AcCurrency))
                .ForMember(dest => dest.Quantity, opt => opt.MapFrom(s => s.AnQty))
                .ForMember(dest => dest.Value, opt => opt.MapFrom(s => s.AnValue))
                .ForMember(dest => dest.OrderIdent, opt => opt.MapFrom(s => s.AnIdent))
                .ForMember(dest => dest.OrderKey, opt => opt.MapFrom(s => s.AcMkey))
                .ForMember(dest => dest.CreatorIdent, opt => opt.MapFrom(s => s.AcCreator))
                .ForMember(dest => dest.CreatorName, opt => opt.MapFrom(s => s.AcCreatorName))
                .ForMember(dest => dest.LastModifierIdent, opt => opt.MapFrom(s => s.AcModifyBy))
                .ForMember(dest => dest.LastModifierName, opt => opt.MapFrom(s => s.AcModifyByName))
                .ForMember(dest => dest.ModificationDate, opt => opt.MapFrom(s => s.AdModifyData))                
                .ForMember(dest => dest.ErrorList, opt => opt.MapFrom(s => s.AcErrList));

            // The serial-number view also fills IsActiveIdent, IsUsesDueDate and SerialNoOrBatch
            // from AcIdentNavigation. When that navigation is null, they fall back to false, false
            // and an empty string, not to null.
            CreateMap<VHeMoveItemIsSerialNo, PaMoveItem>()
                .ForMember(dest => dest.ID, opt => opt.MapFrom(s => s.AnID))
                .ForMember(dest => dest.Ident, opt => opt.MapFrom(s => s.AcIdent))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(s => s.AcName))
                .ForMember(dest => dest.Quantity, opt => opt.MapFrom(s => s.AnQty))
                .ForMember(dest => dest.Price, opt => opt.MapFrom(s => s.AnPrice))
                .ForMember(dest => dest.Department, opt => opt.MapFrom(s => s.AcDept))
                .ForMember(dest => dest.Rebate, opt => opt.MapFrom(s => s.AnRebate))
                .ForMember(dest => dest.Note, opt => opt.MapFrom(s => s.AcNote))
                .ForMember(dest => dest.TaxValue, opt => opt.MapFrom(s => s.AnVat))
                .ForMember(dest => dest.UnitMeasureMainIdent, opt => opt.MapFrom(s => s.AcUm))
                .ForMember(dest => dest.VatOutCode, opt => opt.MapFrom(s => s.AcVatcode))
                .ForMember(dest => dest.UnitMeasureMainValue, opt => opt.MapFrom(s => s.AcUm))
                .ForMember(dest => dest.StockPrice, opt => opt.MapFrom(s => s.AnStockPrice))
                .ForMember(dest => dest.VatInCode, opt => opt.MapFrom(s => s.AcVatcodeTr))
                .ForMember(dest => dest.ActionsPrice, opt => opt.MapFrom(s => s.AnWsprice))
                .ForMember(dest => dest.SuggestedRetailPrice, opt => opt.MapFrom(s => s.AnRtprice))
                .ForMember(dest => dest.TradeRebate, opt => opt.MapFrom(s => s.AnRebate))
                .ForMember(dest => dest.SalePrice, opt => opt.MapFrom(s => s.AnSalePrice))
                .ForMember(dest => dest.SuggestedRetailPriceTax, opt => opt.MapFrom(s => LanreVex.WebApi.Helpers.DecimalHelper.ToDecimalSafe(s.AnRtpriceP)))
                .ForMember(dest => dest.PriceCurrency, opt => opt.MapFrom(s => s.AnPriceCurrency))
                .ForMember(dest => dest.DirectCost, opt => opt.MapFrom(s => s.AnDirectCost))
                .ForMember(dest => dest.CostDriverIdent, opt => opt.MapFrom(s => s.AcCostDrv))
                .ForMember(dest => dest.Duty, opt => opt.MapFrom(s => s.AnDuty))
                .ForMember(dest => dest.Value, opt => opt.MapFrom(s => s.AnWarehouseValue))
                .ForMember(dest => dest.AllowedShortage, opt => opt.MapFrom(s => s.AnAllowedShortage))
                .ForMember(dest => dest.AllowedShortagePercent, opt => opt.MapFrom(s => s.AnAllowedShortagePercent))
                .ForMember(dest => dest.TurnoverQty, opt => opt.MapFrom(s => s.AnTurnoverQty))
                .ForMember(dest => dest.IsSerialNo, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsSerialNo)))
                .ForMember(dest => dest.IsActiveIdent, opt => opt.MapFrom(s => s.AcIdentNavigation != null ? BooleanHelper.FlagToBoolean(s.AcIdentNavigation.AcActive) : false))
                .ForMember(dest => dest.IsUsesDueDate, opt => opt.MapFrom(s => s.AcIdentNavigation != null ? BooleanHelper.FlagToBoolean(s.AcIdentNavigation.AcDateDue) : false))
                .ForMember(dest => dest.SerialNoOrBatch, opt => opt.MapFrom(s => s.AcIdentNavigation != null ? s.AcIdentNavigation.AcSerialNo : string.Empty))
                ;

            // Unlike the serial-number view, this source leaves IsActiveIdent, IsUsesDueDate and
            // SerialNoOrBatch without a rule. A PaMoveItem built from VHeMoveItem gets no value
            // from here for those members.
            CreateMap<VHeMoveItem, PaMoveItem>()
                .ForMember(dest => dest.ID, opt => opt.MapFrom(s => s.AnID))
                .ForMember(dest => dest.Ident, opt => opt.MapFrom(s => s.AcIdent))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(s => s.AcName))
                .ForMember(dest => dest.Quantity, opt => opt.MapFrom(s => s.AnQty))
                .ForMember(dest => dest.Price, opt => opt.MapFrom(s => s.AnPrice))
                .ForMember(dest => dest.Department, opt => opt.MapFrom(s => s.AcDept))
                .ForMember(dest => dest.Rebate, opt => opt.MapFrom(s => s.AnRebate))
                .ForMember(dest => dest.Note, opt => opt.MapFrom(s => s.AcNote))
                .ForMember(dest => dest.TaxValue, opt => opt.MapFrom(s => s.AnVat))
                .ForMember(dest => dest.UnitMeasureMainIdent, opt => opt.MapFrom(s => s.AcUm))
                .ForMember(dest => dest.VatOutCode, opt => opt.MapFrom(s => s.AcVatcode))
                .ForMember(dest => dest.UnitMeasureMainValue, opt => opt.MapFrom(s => s.AcUm))
                .ForMember(dest => dest.StockPrice, opt => opt.MapFrom(s => s.AnStockPrice))
                .ForMember(dest => dest.VatInCode, opt => opt.MapFrom(s => s.AcVatcodeTr))
                .ForMember(dest => dest.ActionsPrice, opt => opt.MapFrom(s => s.AnWsprice))
                .ForMember(dest => dest.SuggestedRetailPrice, opt => opt.MapFrom(s => s.AnRtprice))
                .ForMember(dest => dest.TradeRebate, opt => opt.MapFrom(s => s.AnRebate))
                .ForMember(dest => dest.SalePrice, opt => opt.MapFrom(s => s.AnSalePrice))
                .ForMember(dest => dest.SuggestedRetailPriceTax, opt => opt.MapFrom(s => LanreVex.WebApi.Helpers.DecimalHelper.ToDecimalSafe(s.AnRtpriceP)))
                .ForMember(dest => dest.PriceCurrency, opt => opt.MapFrom(s => s.AnPriceCurrency))
                .ForMember(dest => dest.DirectCost, opt => opt.MapFrom(s => s.AnDirectCost))
                .ForMember(dest => dest.CostDriverIdent, opt => opt.MapFrom(s => s.AcCostDrv))
                .ForMember(dest => dest.Duty, opt => opt.MapFrom(s => s.AnDuty))
                .ForMember(dest => dest.Value, opt => opt.MapFrom(s => s.AnWarehouseValue))
                .ForMember(dest => dest.AllowedShortage, opt => opt.MapFrom(s => s.AnAllowedShortage))
                .ForMember(dest => dest.AllowedShortagePercent, opt => opt.MapFrom(s => s.AnAllowedShortagePercent))
                .ForMember(dest => dest.TurnoverQty, opt => opt.MapFrom(s => s.AnTurnoverQty))
                .ForMember(dest => dest.IsSerialNo, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsSerialNo)))                
                ;

            // In this model ID comes from AnLinkID, and the stock row's AnID moves to StockID. The
            // PaMoveItem maps do the opposite and put AnID in ID. A caller that swaps one model
            // for the other gets a different key in ID.
            CreateMap<VHeMoveItemIsSerialNo, MoveItemAnalysisModel>()
                .ForMember(dest => dest.StockID, opt => opt.MapFrom(s => s.AnID))
                .ForMember(dest => dest.ID, opt => opt.MapFrom(s => s.AnLinkID))
                .ForMember(dest => dest.Ident, opt => opt.MapFrom(s => s.AcIdent))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(s => s.AcName))
                .ForMember(dest => dest.Quantity, opt => opt.MapFrom(s => s.AnQty))
                .ForMember(dest => dest.Price, opt => opt.MapFrom(s => s.AnPrice))
                .ForMember(dest => dest.Department, opt => opt.MapFrom(s => s.AcDept))
                .ForMember(dest => dest.Rebate, opt => opt.MapFrom(s => s.AnRebate))
                .ForMember(dest => dest.Note, opt => opt.MapFrom(s => s.AcNote))
                .ForMember(dest => dest.TaxValue, opt => opt.MapFrom(s => s.AnVat))
                .ForMember(dest => dest.UnitMeasureMainIdent, opt => opt.MapFrom(s => s.AcUm))
                .ForMember(dest => dest.VatOutCode, opt => opt.MapFrom(s => s.AcVatcode))
                .ForMember(dest => dest.UnitMeasureMainValue, opt => opt.MapFrom(s => s.AcUm))
                .ForMember(dest => dest.StockPrice, opt => opt.MapFrom(s => s.AnStockPrice))
                .ForMember(dest => dest.VatInCode, opt => opt.MapFrom(s => s.AcVatcodeTr))
                .ForMember(dest => dest.ActionsPrice, opt => opt.MapFrom(s => s.AnWsprice))
                .ForMember(dest => dest.SuggestedRetailPrice, opt => opt.MapFrom(s => s.AnRtprice))
                .ForMember(dest => dest.TradeRebate, opt => opt.MapFrom(s => s.AnRebate))
                .ForMember(dest => dest.SalePrice, opt => opt.MapFrom(s => s.AnSalePrice))
                .ForMember(dest => dest.SuggestedRetailPriceTax, opt => opt.MapFrom(s => LanreVex.WebApi.Helpers.DecimalHelper.ToDecimalSafe(s.AnRtpriceP)))
                .ForMember(dest => dest.PriceCurrency, opt => opt.MapFrom(s => s.AnPriceCurrency))
                .ForMember(dest => dest.DirectCost, opt => opt.MapFrom(s => s.AnDirectCost))
                .ForMember(dest => dest.CostDriverIdent, opt => opt.MapFrom(s => s.AcCostDrv))
                .ForMember(dest => dest.Duty, opt => opt.MapFrom(s => s.AnDuty))
                .ForMember(dest => dest.Value, opt => opt.MapFrom(s => s.AnWarehouseValue))
                .ForMember(dest => dest.AllowedShortage, opt => opt.MapFrom(s => s.AnAllowedShortage))
                .ForMember(dest => dest.AllowedShortagePercent, opt => opt.MapFrom(s => s.AnAllowedShortagePercent))
                .ForMember(dest => dest.TurnoverQty, opt => opt.MapFrom(s => s.AnTurnoverQty))
                .ForMember(dest => dest.IsSerialNo, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsSerialNo)))
                .ForMember(dest => dest.IsActiveIdent, opt => opt.MapFrom(s => s.AcIdentNavigation != null ? BooleanHelper.FlagToBoolean(s.AcIdentNavigation.AcActive) : false))
                .ForMember(dest => dest.IsUsesDueDate, opt => opt.MapFrom(s => s.AcIdentNavigation != null ? BooleanHelper.FlagToBoolean(s.AcIdentNavigation.AcDateDue) : false))
                .ForMember(dest => dest.SerialNoOrBatch, opt => opt.MapFrom(s => s.AcIdentNavigation != null ? s.AcIdentNavigation.AcSerialNo : string.Empty))
                .ForMember(dest => dest.IsDispatcherIDNeeded, opt => opt.MapFrom(s => s.AcIdentNavigation != null ? (s.AcIdentNavigation.AcIdentKindNavigation != null ? BooleanHelper.FlagToBoolean(s.AcIdentNavigation.AcIdentKindNavigation.AcDispatcherId) : false) : false))
                .ForMember(dest => dest.IsDispatcherNameNeeded, opt => opt.MapFrom(s => s.AcIdentNavigation != null ? (s.AcIdentNavigation.AcIdentKindNavigation != null ? BooleanHelper.FlagToBoolean(s.AcIdentNavigation.AcIdentKindNavigation.AcDispatcherName) : false) : false))
                .ForMember(dest => dest.IsDispatcherPhoneNeeded, opt => opt.MapFrom(s => s.AcIdentNavigation != null ? (s.AcIdentNavigation.AcIdentKindNavigation != null ? BooleanHelper.FlagToBoolean(s.AcIdentNavigation.AcIdentKindNavigation.AcDispatcherCp) : false) : false))
                .ForMember(dest => dest.IsDispatcherRegNumberNeeded, opt => opt.MapFrom(s => s.AcIdentNavigation != null ? (s.AcIdentNavigation.AcIdentKindNavigation != null ? BooleanHelper.FlagToBoolean(s.AcIdentNavigation.AcIdentKindNavigation.AcDispatcherRegNum) : false) : false))
                .ForMember(dest => dest.IsShippingPriceNeeded, opt => opt.MapFrom(s => s.AcIdentNavigation != null ? (s.AcIdentNavigation.AcIdentKindNavigation != null ? BooleanHelper.FlagToBoolean(s.AcIdentNavigation.AcIdentKindNavigation.AcHasDepPrices) : false) : false))
                .ForMember(dest => dest.IsLoadingPriceNeeded, opt => opt.MapFrom(s => s.AcIdentNavigation != null ? (s.AcIdentNavigation.AcIdentKindNavigation != null ? BooleanHelper.FlagToBoolean(s.AcIdentNavigation.AcIdentKindNavigation.AcHasDepAppPrice) : false) : false))
                .ForMember(dest => dest.IsMrn, opt => opt.MapFrom(s => s.AcIdentNavigation != null ? (s.AcIdentNavigation.AcIdentKindNavigation != null ? BooleanHelper.FlagToBoolean(s.AcIdentNavigation.AcIdentKindNavigation.AcMrn) : false) : false))
                .ForMember(dest => dest.IsInvLinkItem, opt => opt.MapFrom(s => s.AnIdent != 0))
                ;

            // The dispatcher, shipping, loading and MRN flags need two navigations:
            // AcIdentNavigation and its AcIdentKindNavigation. If either one is null, the flag is
            // false, so a missing include cannot be told apart from a kind that does not need the
            // value.
            CreateMap<VHeMoveItem, MoveItemAnalysisModel>()
                .ForMember(dest => dest.StockID, opt => opt.MapFrom(s => s.AnID))
                .ForMember(dest => dest.ID, opt => opt.MapFrom(s => s.AnLinkID))
                .ForMember(dest => dest.Ident, opt => opt.MapFrom(s => s.AcIdent))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(s => s.AcName))
                .ForMember(dest => dest.Quantity, opt => opt.MapFrom(s => s.AnQty))
                .ForMember(dest => dest.Price, opt => opt.MapFrom(s => s.AnPrice))
                .ForMember(dest => dest.Department, opt => opt.MapFrom(s => s.AcDept))
                .ForMember(dest => dest.Rebate, opt => opt.MapFrom(s => s.AnRebate))
                .ForMember(dest => dest.Note, opt => opt.MapFrom(s => s.AcNote))
                .ForMember(dest => dest.TaxValue, opt => opt.MapFrom(s => s.AnVat))
                .ForMember(dest => dest.UnitMeasureMainIdent, opt => opt.MapFrom(s => s.AcUm))
                .ForMember(dest => dest.VatOutCode, opt => opt.MapFrom(s => s.AcVatcode))
                .ForMember(dest => dest.UnitMeasureMainValue, opt => opt.MapFrom(s => s.AcUm))
                .ForMember(dest => dest.StockPrice, opt => opt.MapFrom(s => s.AnStockPrice))
                .ForMember(dest => dest.VatInCode, opt => opt.MapFrom(s => s.AcVatcodeTr))
                .ForMember(dest => dest.ActionsPrice, opt => opt.MapFrom(s => s.AnWsprice))
                .ForMember(dest => dest.SuggestedRetailPrice, opt => opt.MapFrom(s => s.AnRtprice))
                .ForMember(dest => dest.TradeRebate, opt => opt.MapFrom(s => s.AnRebate))
                .ForMember(dest => dest.SalePrice, opt => opt.MapFrom(s => s.AnSalePrice))
                .ForMember(dest => dest.SuggestedRetailPriceTax, opt => opt.MapFrom(s => LanreVex.WebApi.Helpers.DecimalHelper.ToDecimalSafe(s.AnRtpriceP)))
                .ForMember(dest => dest.PriceCurrency, opt => opt.MapFrom(s => s.AnPriceCurrency))
                .ForMember(dest => dest.DirectCost, opt => opt.MapFrom(s => s.AnDirectCost))
                .ForMember(dest => dest.CostDriverIdent, opt => opt.MapFrom(s => s.AcCostDrv))
                .ForMember(dest => dest.Duty, opt => opt.MapFrom(s => s.AnDuty))
                .ForMember(dest => dest.Value, opt => opt.MapFrom(s => s.AnWarehouseValue))
                .ForMember(dest => dest.AllowedShortage, opt => opt.MapFrom(s => s.AnAllowedShortage))
                .ForMember(dest => dest.AllowedShortagePercent, opt => opt.MapFrom(s => s.AnAllowedShortagePercent))
                .ForMember(dest => dest.TurnoverQty, opt => opt.MapFrom(s => s.AnTurnoverQty))
                .ForMember(dest => dest.IsSerialNo, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsSerialNo)))                
                .ForMember(dest => dest.IsDispatcherIDNeeded, opt => opt.MapFrom(s => s.AcIdentNavigation != null ? (s.AcIdentNavigation.AcIdentKindNavigation != null ? BooleanHelper.FlagToBoolean(s.AcIdentNavigation.AcIdentKindNavigation.AcDispatcherId) : false) : false))
                .ForMember(dest => dest.IsDispatcherNameNeeded, opt => opt.MapFrom(s => s.AcIdentNavigation != null ? (s.AcIdentNavigation.AcIdentKindNavigation != null ? BooleanHelper.FlagToBoolean(s.AcIdentNavigation.AcIdentKindNavigation.AcDispatcherName) : false) : false))
                .ForMember(dest => dest.IsDispatcherPhoneNeeded, opt => opt.MapFrom(s => s.AcIdentNavigation != null ? (s.AcIdentNavigation.AcIdentKindNavigation != null ? BooleanHelper.FlagToBoolean(s.AcIdentNavigation.AcIdentKindNavigation.AcDispatcherCp) : false) : false))
                .ForMember(dest => dest.IsDispatcherRegNumberNeeded, opt => opt.MapFrom(s => s.AcIdentNavigation != null ? (s.AcIdentNavigation.AcIdentKindNavigation != null ? BooleanHelper.FlagToBoolean(s.AcIdentNavigation.AcIdentKindNavigation.AcDispatcherRegNum) : false) : false))
                .ForMember(dest => dest.IsShippingPriceNeeded, opt => opt.MapFrom(s => s.AcIdentNavigation != null ? (s.AcIdentNavigation.AcIdentKindNavigation != null ? BooleanHelper.FlagToBoolean(s.AcIdentNavigation.AcIdentKindNavigation.AcHasDepPrices) : false) : false))
                .ForMember(dest => dest.IsLoadingPriceNeeded, opt => opt.MapFrom(s => s.AcIdentNavigation != null ? (s.AcIdentNavigation.AcIdentKindNavigation != null ? BooleanHelper.FlagToBoolean(s.AcIdentNavigation.AcIdentKindNavigation.AcHasDepAppPrice) : false) : false))
                .ForMember(dest => dest.IsMrn, opt => opt.MapFrom(s => s.AcIdentNavigation != null ? (s.AcIdentNavigation.AcIdentKindNavigation != null ? BooleanHelper.FlagToBoolean(s.AcIdentNavigation.AcIdentKindNavigation.AcMrn) : false) : false))
                .ForMember(dest => dest.IsInvLinkItem, opt => opt.MapFrom(s => s.AnIdent != 0))
                ;

            // The light item is built from the same columns as PaMoveItem. The navigation-based
            // flags again fall back to false or an empty string when AcIdentNavigation is null.
            CreateMap<VHeMoveItemIsSerialNo, PaMoveItemLight>()
             .ForMember(dest => dest.ID, opt => opt.MapFrom(s => s.AnID))
             .ForMember(dest => dest.Ident, opt => opt.MapFrom(s => s.AcIdent))
             .ForMember(dest => dest.Name, opt => opt.MapFrom(s => s.AcName))
             .ForMember(dest => dest.Quantity, opt => opt.MapFrom(s => s.AnQty))
             
             .ForMember(dest => dest.Department, opt => opt.MapFrom(s => s.AcDept))
                .ForMember(dest => dest.Rebate, opt => opt.MapFrom(s => s.AnRebate))
                .ForMember(dest => dest.Note, opt => opt.MapFrom(s => s.AcNote))
                .ForMember(dest => dest.UnitMeasureMainIdent, opt => opt.MapFrom(s => s.AcUm))
                .ForMember(dest => dest.VatOutCode, opt => opt.MapFrom(s => s.AcVatcode))
                .ForMember(dest => dest.Price, opt => opt.MapFrom(s => s.AnPrice))
                .ForMember(dest => dest.TaxValue, opt => opt.MapFrom(s => s.AnVat))
                .ForMember(dest => dest.UnitMeasureMainValue, opt => opt.MapFrom(s => s.AcUm))
                .ForMember(dest => dest.StockPrice, opt => opt.MapFrom(s => s.AnStockPrice))
                .ForMember(dest => dest.VatInCode, opt => opt.MapFrom(s => s.AcVatcodeTr))
                .ForMember(dest => dest.ActionsPrice, opt => opt.MapFrom(s => s.AnWsprice))
                .ForMember(dest => dest.SuggestedRetailPrice, opt => opt.MapFrom(s => s.AnRtprice))
                .ForMember(dest => dest.TradeRebate, opt => opt.MapFrom(s => s.AnRebate))
                .ForMember(dest => dest.SalePrice, opt => opt.MapFrom(s => s.AnSalePrice))
                .ForMember(dest => dest.SuggestedRetailPriceTax, opt => opt.MapFrom(s => LanreVex.WebApi.Helpers.DecimalHelper.ToDecimalSafe(s.AnRtpriceP)))
                .ForMember(dest => dest.PriceCurrency, opt => opt.MapFrom(s => s.AnPriceCurrency))
                .ForMember(dest => dest.DirectCost, opt => opt.MapFrom(s => s.AnDirectCost))
                .ForMember(dest => dest.CostDriverIdent, opt => opt.MapFrom(s => s.AcCostDrv))
                .ForMember(dest => dest.Duty, opt => opt.MapFrom(s => s.AnDuty))
                .ForMember(dest => dest.Value, opt => opt.MapFrom(s => s.AnWarehouseValue))
                .ForMember(dest => dest.AllowedShortage, opt => opt.MapFrom(s => s.AnAllowedShortage))
                .ForMember(dest => dest.AllowedShortagePercent, opt => opt.MapFrom(s => s.AnAllowedShortagePercent))
                .ForMember(dest => dest.TurnoverQty, opt => opt.MapFrom(s => s.AnTurnoverQty))
                .ForMember(dest => dest.IsSerialNo, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsSerialNo)))
                .ForMember(dest => dest.IsActiveIdent, opt => opt.MapFrom(s => s.AcIdentNavigation != null ? BooleanHelper.FlagToBoolean(s.AcIdentNavigation.AcActive) : false))
                .ForMember(dest => dest.IsUsesDueDate, opt => opt.MapFrom(s => s.AcIdentNavigation != null ? BooleanHelper.FlagToBoolean(s.AcIdentNavigation.AcDateDue) : false))
                .ForMember(dest => dest.SerialNoOrBatch, opt => opt.MapFrom(s => s.AcIdentNavigation != null ? s.AcIdentNavigation.AcSerialNo : string.Empty))
                ;

            // As with the full item, this source sets only IsSerialNo among the flags. It does not
            // read AcIdentNavigation.
            CreateMap<VHeMoveItem, PaMoveItemLight>()
             .ForMember(dest => dest.ID, opt => opt.MapFrom(s => s.AnID))
             .ForMember(dest => dest.Ident, opt => opt.MapFrom(s => s.AcIdent))
             .ForMember(dest => dest.Name, opt => opt.MapFrom(s => s.AcName))
             .ForMember(dest => dest.Quantity, opt => opt.MapFrom(s => s.AnQty))
             
             .ForMember(dest => dest.Department, opt => opt.MapFrom(s => s.AcDept))
                .ForMember(dest => dest.Rebate, opt => opt.MapFrom(s => s.AnRebate))
                .ForMember(dest => dest.Note, opt => opt.MapFrom(s => s.AcNote))
                .ForMember(dest => dest.UnitMeasureMainIdent, opt => opt.MapFrom(s => s.AcUm))
                .ForMember(dest => dest.VatOutCode, opt => opt.MapFrom(s => s.AcVatcode))
                .ForMember(dest => dest.Price, opt => opt.MapFrom(s => s.AnPrice))
                .ForMember(dest => dest.TaxValue, opt => opt.MapFrom(s => s.AnVat))
                .ForMember(dest => dest.UnitMeasureMainValue, opt => opt.MapFrom(s => s.AcUm))
                .ForMember(dest => dest.StockPrice, opt => opt.MapFrom(s => s.AnStockPrice))
                .ForMember(dest => dest.VatInCode, opt => opt.MapFrom(s => s.AcVatcodeTr))
                .ForMember(dest => dest.ActionsPrice, opt => opt.MapFrom(s => s.AnWsprice))
                .ForMember(dest => dest.SuggestedRetailPrice, opt => opt.MapFrom(s => s.AnRtprice))
                .ForMember(dest => dest.TradeRebate, opt => opt.MapFrom(s => s.AnRebate))
                .ForMember(dest => dest.SalePrice, opt => opt.MapFrom(s => s.AnSalePrice))
                .ForMember(dest => dest.SuggestedRetailPriceTax, opt => opt.MapFrom(s => LanreVex.WebApi.Helpers.DecimalHelper.ToDecimalSafe(s.AnRtpriceP)))
                .ForMember(dest => dest.PriceCurrency, opt => opt.MapFrom(s => s.AnPriceCurrency))
                .ForMember(dest => dest.DirectCost, opt => opt.MapFrom(s => s.AnDirectCost))
                .ForMember(dest => dest.CostDriverIdent, opt => opt.MapFrom(s => s.AcCostDrv))
                .ForMember(dest => dest.Duty, opt => opt.MapFrom(s => s.AnDuty))
                .ForMember(dest => dest.Value, opt => opt.MapFrom(s => s.AnWarehouseValue))
                .ForMember(dest => dest.AllowedShortage, opt => opt.MapFrom(s => s.AnAllowedShortage))
                .ForMember(dest => dest.AllowedShortagePercent, opt => opt.MapFrom(s => s.AnAllowedShortagePercent))
                .ForMember(dest => dest.TurnoverQty, opt => opt.MapFrom(s => s.AnTurnoverQty))
                .ForMember(dest => dest.IsSerialNo, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsSerialNo)))
                ;

            // AcVatCount and AcVatMod are read by position, one flag per character. Each string
            // must hold at least four characters, or Substring throws while the object is being
            // mapped. Positions 0 to 3 of AcVatCount feed VatClaculationDone,
            // VatStockCalculationDone, VatInSubstractionDone and VatOutStockCalculationDone, in
            // that order. For example, the third character drives VatInSubstractionDone. Positions
            // 0 to 3 of AcVatMod feed VatManualMod, VatOutManualMod, VatSumOutput and
            // RequestErrors.
            CreateMap<VRwInventoryLink, PaInventoryLink>()
                .ForMember(dest => dest.ID, opt => opt.MapFrom(s => s.AnLinkId))
                .ForMember(dest => dest.LinkedMoveID, opt => opt.MapFrom(s => s.AnLinkTr))
                .ForMember(dest => dest.POID, opt => opt.MapFrom(s => s.AnKey))
                .ForMember(dest => dest.UID, opt => opt.MapFrom(s => s.AnUniqKey))
                .ForMember(dest => dest.Description, opt => opt.MapFrom(s => s.AcPoText))
                .ForMember(dest => dest.VatClaculationDone, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcVatCount.Substring(0, 1))))
                .ForMember(dest => dest.VatStockCalculationDone, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcVatCount.Substring(1, 1))))
                .ForMember(dest => dest.VatInSubstractionDone, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcVatCount.Substring(2, 1))))
                .ForMember(dest => dest.VatOutStockCalculationDone, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcVatCount.Substring(3, 1))))
                .ForMember(dest => dest.VatManualMod, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcVatMod.Substring(0, 1))))
                .ForMember(dest => dest.VatOutManualMod, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcVatMod.Substring(1, 1))))
                .ForMember(dest => dest.VatSumOutput, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcVatMod.Substring(2, 1))))
                .ForMember(dest => dest.RequestErrors, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcVatMod.Substring(3, 1))))
                .ForMember(dest => dest.ACacNum, opt => opt.MapFrom(s => s.AnAcAcnum))
                .ForMember(dest => dest.ACidSide, opt => opt.MapFrom(s => s.AnAcIdside))
                .ForMember(dest => dest.ACidEntity, opt => opt.MapFrom(s => s.AnAcIdenty))
                .ForMember(dest => dest.ACcurrency, opt => opt.MapFrom(s => s.AnAcCurrency))
                .ForMember(dest => dest.ACvValue, opt => opt.MapFrom(s => s.AnAcValue))
                .ForMember(dest => dest.ACvValueEUR, opt => opt.MapFrom(s => s.AnAcValueEu))
                .ForMember(dest => dest.ACdirCur, opt => opt.MapFrom(s => s.AnAcDirCur))
                .ForMember(dest => dest.ACdirCurR, opt => opt.MapFrom(s => s.AnAcDirCurR))
                .ForMember(dest => dest.ACcurency, opt => opt.MapFrom(s => s.AnAcCurencyRez))
                .ForMember(dest => dest.ACrate, opt => opt.MapFrom(s => s.AnAcRate))
                .ForMember(dest => dest.ACidDept, opt => opt.MapFrom(s => s.AnAcIddep))
                .ForMember(dest => dest.ACidIdent, opt => opt.MapFrom(s => s.AnAcIdident))
                .ForMember(dest => dest.ACidCity, opt => opt.MapFrom(s => s.AnAcIdcity))
                .ForMember(dest => dest.ACidDoctype, opt => opt.MapFrom(s => s.AnAcIddoctype))
                .ForMember(dest => dest.ACqty, opt => opt.MapFrom(s => s.AnAcQty))
                .ForMember(dest => dest.ACmqty, opt => opt.MapFrom(s => s.AnAcQtyM))
                .ForMember(dest => dest.ACdirCost, opt => opt.MapFrom(s => s.AnAcDirCost))
                .ForMember(dest => dest.ACtaxvalue, opt => opt.MapFrom(s => s.AnAcVatVat))
                .ForMember(dest => dest.ACidDriver, opt => opt.MapFrom(s => s.AnAcIdDriver))
                .ForMember(dest => dest.ACidVat, opt => opt.MapFrom(s => s.AnAcVat))
                .ForMember(dest => dest.ACdg, opt => opt.MapFrom(s => s.AnAcDg))
                .ForMember(dest => dest.ACvatValue, opt => opt.MapFrom(s => s.AnAcVatValue))
                .ForMember(dest => dest.ACidDeclType, opt => opt.MapFrom(s => s.AnAcIdDeclType))
                .ForMember(dest => dest.ACbaseValue, opt => opt.MapFrom(s => s.AnAcBaseValue))
                .ForMember(dest => dest.ACvatVariableVat, opt => opt.MapFrom(s => s.AnAcVariableVat))
                .ForMember(dest => dest.ACvdate, opt => opt.MapFrom(s => s.AdAcVatDate))
                .ForMember(dest => dest.ACtext, opt => opt.MapFrom(s => s.AcAcText))
                .ForMember(dest => dest.ACuser, opt => opt.MapFrom(s => s.AcAcCreator))
                .ForMember(dest => dest.ACtranInd, opt => opt.MapFrom(s => s.AcAcTranInd))
                .ForMember(dest => dest.ACmrndEvent, opt => opt.MapFrom(s => s.AcAcMrndEvent))
                .ForMember(dest => dest.ACal, opt => opt.MapFrom(s => s.AcAcAL))
                .ForMember(dest => dest.ACstringCheck, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcAcNC)))
                .ForMember(dest => dest.ACbookInCurren, opt => opt.MapFrom(s => s.AnAcBookInCurren))
                .ForMember(dest => dest.ACvatAmount, opt => opt.MapFrom(s => s.AnAcVatAmount))
                .ForMember(dest => dest.ACcurrencylink, opt => opt.MapFrom(s => s.AnAcCurrencylink))
                .ForMember(dest => dest.ACrateLocal, opt => opt.MapFrom(s => s.AnAcRateLocal))
                .ForMember(dest => dest.ACdateDual, opt => opt.MapFrom(s => s.AdAcDateDual))
                .ForMember(dest => dest.ACrateOriginal, opt => opt.MapFrom(s => s.AnAcRateOriginal))
                .ForMember(dest => dest.ACdoc, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcAcDoc)))
                .ForMember(dest => dest.ACdfStat, opt => opt.MapFrom(s => s.AcAcDfStat))
                .ForMember(dest => dest.ACdimension, opt => opt.MapFrom(s => s.AcAcDimension))
                .ForMember(dest => dest.ACpvpLine, opt => opt.MapFrom(s => s.AcAcPvpLine))
                .ForMember(dest => dest.ACpvpGroup, opt => opt.MapFrom(s => s.AnAcPvpGroup))
                .ForMember(dest => dest.ACproject, opt => opt.MapFrom(s => s.AcAcProject))
                .ForMember(dest => dest.ACpayoutMethod, opt => opt.MapFrom(s => s.AcAcPayoutMethod))
                .ForMember(dest => dest.ACaccrounting, opt => opt.MapFrom(s => s.AcAcAccrounting))
                .ForMember(dest => dest.ACsetoffDate, opt => opt.MapFrom(s => s.AdAcSetoffDate))
                .ForMember(dest => dest.ACpriceCor, opt => opt.MapFrom(s => LanreVex.WebApi.Helpers.DecimalHelper.ToDecimalSafe(s.AnAcPriceCor)))                
                .ForMember(dest => dest.VCurrencyIdent, opt => opt.MapFrom(s => s.AcAcCurrencylinkNavigation != null ? s.AcAcCurrencylinkNavigation.AnIdent : 0))
                .ForMember(dest => dest.VCurrencyName, opt => opt.MapFrom(s => s.AcAcCurrencylinkNavigation != null ? s.AcAcCurrencylinkNavigation.AcName : string.Empty))
                .ForMember(dest => dest.VCurrencyShortName, opt => opt.MapFrom(s => s.AcAcCurrencylinkNavigation != null ? s.AcAcCurrencylinkNavigation.AcShortName : string.Empty))
                
                .ForMember(dest => dest.UnitIdent, opt => opt.MapFrom(s => s.AcAcDeptNavigation != null ? s.AcAcDeptNavigation.AnIdent : 0))
                .ForMember(dest => dest.UnitName, opt => opt.MapFrom(s => s.AcAcDeptNavigation != null ? s.AcAcDeptNavigation.AcName : string.Empty))
                .ForMember(dest => dest.UnitShortName, opt => opt.MapFrom(s => s.AcAcDeptNavigation != null ? s.AcAcDeptNavigation.AcShortName : string.Empty))

                .ForMember(dest => dest.VatRateIdent, opt => opt.MapFrom(s => s.AcAcVatNavigation != null ? s.AcAcVatNavigation.AnIdent : 0))
                .ForMember(dest => dest.VatRateName, opt => opt.MapFrom(s => s.AcAcVatNavigation != null ? s.AcAcVatNavigation.AcName : string.Empty))
                .ForMember(dest => dest.VatRateShortName, opt => opt.MapFrom(s => s.AcAcVatNavigation != null ? s.AcAcVatNavigation.AcShortName : string.Empty))
                
                .ForMember(dest => dest.CostDriverIdent, opt => opt.MapFrom(s => s.AnAcIdDriver))
                .ForMember(dest => dest.CostDriverName, opt => opt.MapFrom(s => s.AcAcDrvNavigation != null ? s.AcAcDrvNavigation.AcName : string.Empty))
                .ForMember(dest => dest.OrderIdent, opt => opt.MapFrom(s => s.AnKey))
                .ForMember(dest => dest.OrderName, opt => opt.MapFrom(s => s.AcMvTrNavigation != null ? s.AcMvTrNavigation.AcName : string.Empty))
                .ForMember(dest => dest.PaymentProposalLineIdent, opt => opt.MapFrom(s => s.AnAcPvpLine))
                .ForMember(dest => dest.PaymentProposalLineName, opt => opt.MapFrom(s => s.AcAcPvpLineNavigation != null ? s.AcAcPvpLineNavigation.AcName : string.Empty))
                .ForMember(dest => dest.ProjectThreadIdent, opt => opt.MapFrom(s => s.AnAcProject))
                .ForMember(dest => dest.ProjectThreadName, opt => opt.MapFrom(s => s.AcAcProjectNavigation != null ? s.AcAcProjectNavigation.AcName : string.Empty))
                .ForMember(dest => dest.ProjectThreadIssuer, opt => opt.MapFrom(s => s.AcAcProjectNavigation != null ? s.AcAcProjectNavigation.AcIssuer : string.Empty))
                .ForMember(dest => dest.CreatedBy, opt => opt.MapFrom(s => s.AcAcCreator));
            // This call repeats the VRwInventoryLink to PaInventoryLink pair and adds only
            // OrderAlreadyInvoicedValue. A missing AcKeyNavigation yields 0, so an order with no
            // loaded key row reads as nothing invoiced yet.
            CreateMap<VRwInventoryLink, PaInventoryLink>()   
                .ForMember(dest => dest.OrderAlreadyInvoicedValue, opt => opt.MapFrom(s =>   (s.AcKeyNavigation != null ?  s.AcKeyNavigation.AnTotalInventoryValue : 0)));
            // VerifyStatus is given the raw AcVerifyStatus code here. A later call for the same
            // pair maps it again from the navigation name.
            CreateMap<VRwInventoryLink, PaInventoryLink>().ForMember(dest => dest.VerifyStatus, opt => opt.MapFrom(s => s.AcVerifyStatus));
            // KeyMFormatted and KeyVFormatted pass the raw keys through InvoiceHelper.FormatAcKey.
            // The stored AcKeyM and AcKeyV are never exposed unformatted.
            CreateMap<VRwInventoryLink, PaInventoryLink>().ForMember(dest => dest.KeyMFormatted, opt => opt.MapFrom(s => InvoiceHelper.FormatAcKey(s.AcKeyM)));
            CreateMap<VRwInventoryLink, PaInventoryLink>().ForMember(dest => dest.KeyVFormatted, opt => opt.MapFrom(s => InvoiceHelper.FormatAcKey(s.AcKeyV)));
            // This maps VerifyStatus from the status row's AcName and falls back to an empty
            // string when AcVerifyStatusNavigation is not loaded.
            CreateMap<VRwInventoryLink, PaInventoryLink>().ForMember(dest => dest.VerifyStatus, opt => opt.MapFrom(s => s.AcVerifyStatusNavigation != null ? s.AcVerifyStatusNavigation.AcName : string.Empty));

            // The stored-procedure result carries the same columns and navigations as
            // VRwInventoryLink, so this map repeats that one member for member. The four-character
            // rule for AcVatCount and AcVatMod applies here too. Lookup names fall back to an
            // empty string and lookup idents to 0 when a navigation is null.
            CreateMap<TPaAcGetOrderInvoiceRemainderRes, PaInventoryLink>()
                .ForMember(dest => dest.ID, opt => opt.MapFrom(s => s.AnLinkId))
                .ForMember(dest => dest.LinkedMoveID, opt => opt.MapFrom(s => s.AnLinkTr))
                .ForMember(dest => dest.POID, opt => opt.MapFrom(s => s.AnKey))
                .ForMember(dest => dest.UID, opt => opt.MapFrom(s => s.AnUniqKey))
                .ForMember(dest => dest.Description, opt => opt.MapFrom(s => s.AcPoText))
                .ForMember(dest => dest.VatClaculationDone, opt => opt.MapFrom(s => LanreVex.WebApi.Helpers.BooleanHelper.FlagToBoolean(s.AcVatCount.Substring(0, 1))))
                .ForMember(dest => dest.VatStockCalculationDone, opt => opt.MapFrom(s => LanreVex.WebApi.Helpers.BooleanHelper.FlagToBoolean(s.AcVatCount.Substring(1, 1))))
                .ForMember(dest => dest.VatInSubstractionDone, opt => opt.MapFrom(s => LanreVex.WebApi.Helpers.BooleanHelper.FlagToBoolean(s.AcVatCount.Substring(2, 1))))
                .ForMember(dest => dest.VatOutStockCalculationDone, opt => opt.MapFrom(s => LanreVex.WebApi.Helpers.BooleanHelper.FlagToBoolean(s.AcVatCount.Substring(3, 1))))
                .ForMember(dest => dest.VatManualMod, opt => opt.MapFrom(s => LanreVex.WebApi.Helpers.BooleanHelper.FlagToBoolean(s.AcVatMod.Substring(0, 1))))
                .ForMember(dest => dest.VatOutManualMod, opt => opt.MapFrom(s => LanreVex.WebApi.Helpers.BooleanHelper.FlagToBoolean(s.AcVatMod.Substring(1, 1))))
                .ForMember(dest => dest.VatSumOutput, opt => opt.MapFrom(s => LanreVex.WebApi.Helpers.BooleanHelper.FlagToBoolean(s.AcVatMod.Substring(2, 1))))
                .ForMember(dest => dest.RequestErrors, opt => opt.MapFrom(s => LanreVex.WebApi.Helpers.BooleanHelper.FlagToBoolean(s.AcVatMod.Substring(3, 1))))
                .ForMember(dest => dest.ACacNum, opt => opt.MapFrom(s => s.AnAcAcnum))
                .ForMember(dest => dest.ACidSide, opt => opt.MapFrom(s => s.AnAcIdside))
                .ForMember(dest => dest.ACidEntity, opt => opt.MapFrom(s => s.AnAcIdenty))
                .ForMember(dest => dest.ACcurrency, opt => opt.MapFrom(s => s.AnAcCurrency))
                .ForMember(dest => dest.ACvValue, opt => opt.MapFrom(s => s.AnAcValue))
                .ForMember(dest => dest.ACvValueEUR, opt => opt.MapFrom(s => s.AnAcValueEu))
                .ForMember(dest => dest.ACdirCur, opt => opt.MapFrom(s => s.AnAcDirCur))
                .ForMember(dest => dest.ACdirCurR, opt => opt.MapFrom(s => s.AnAcDirCurR))
                .ForMember(dest => dest.ACcurency, opt => opt.MapFrom(s => s.AnAcCurencyRez))
                .ForMember(dest => dest.ACrate, opt => opt.MapFrom(s => s.AnAcRate))
                .ForMember(dest => dest.ACidDept, opt => opt.MapFrom(s => s.AnAcIddep))
                .ForMember(dest => dest.ACidIdent, opt => opt.MapFrom(s => s.AnAcIdident))
                .ForMember(dest => dest.ACidCity, opt => opt.MapFrom(s => s.AnAcIdcity))
                .ForMember(dest => dest.ACidDoctype, opt => opt.MapFrom(s => s.AnAcIddoctype))
                .ForMember(dest => dest.ACqty, opt => opt.MapFrom(s => s.AnAcQty))
                .ForMember(dest => dest.ACmqty, opt => opt.MapFrom(s => s.AnAcQtyM))
                .ForMember(dest => dest.ACdirCost, opt => opt.MapFrom(s => s.AnAcDirCost))
                .ForMember(dest => dest.ACtaxvalue, opt => opt.MapFrom(s => s.AnAcVatVat))
                .ForMember(dest => dest.ACidDriver, opt => opt.MapFrom(s => s.AnAcIdDriver))
                .ForMember(dest => dest.ACidVat, opt => opt.MapFrom(s => s.AnAcVat))
                .ForMember(dest => dest.ACdg, opt => opt.MapFrom(s => s.AnAcDg))
                .ForMember(dest => dest.ACvatValue, opt => opt.MapFrom(s => s.AnAcVatValue))
                .ForMember(dest => dest.ACidDeclType, opt => opt.MapFrom(s => s.AnAcIdDeclType))
                .ForMember(dest => dest.ACbaseValue, opt => opt.MapFrom(s => s.AnAcBaseValue))
                .ForMember(dest => dest.ACvatVariableVat, opt => opt.MapFrom(s => s.AnAcVariableVat))
                .ForMember(dest => dest.ACvdate, opt => opt.MapFrom(s => s.AdAcVatDate))
                .ForMember(dest => dest.ACtext, opt => opt.MapFrom(s => s.AcAcText))
                .ForMember(dest => dest.ACuser, opt => opt.MapFrom(s => s.AcAcCreator))
                .ForMember(dest => dest.ACtranInd, opt => opt.MapFrom(s => s.AcAcTranInd))
                .ForMember(dest => dest.ACmrndEvent, opt => opt.MapFrom(s => s.AcAcMrndEvent))
                .ForMember(dest => dest.ACal, opt => opt.MapFrom(s => s.AcAcAL))
                .ForMember(dest => dest.ACstringCheck, opt => opt.MapFrom(s => LanreVex.WebApi.Helpers.BooleanHelper.FlagToBoolean(s.AcAcNC)))
                .ForMember(dest => dest.ACbookInCurren, opt => opt.MapFrom(s => s.AnAcBookInCurren))
                .ForMember(dest => dest.ACvatAmount, opt => opt.MapFrom(s => s.AnAcVatAmount))
                .ForMember(dest => dest.ACcurrencylink, opt => opt.MapFrom(s => s.AnAcCurrencylink))
                .ForMember(dest => dest.ACrateLocal, opt => opt.MapFrom(s => s.AnAcRateLocal))
                .ForMember(dest => dest.ACdateDual, opt => opt.MapFrom(s => s.AdAcDateDual))
                .ForMember(dest => dest.ACrateOriginal, opt => opt.MapFrom(s => s.AnAcRateOriginal))
                .ForMember(dest => dest.ACdoc, opt => opt.MapFrom(s => LanreVex.WebApi.Helpers.BooleanHelper.FlagToBoolean(s.AcAcDoc)))
                .ForMember(dest => dest.ACdfStat, opt => opt.MapFrom(s => s.AcAcDfStat))
                .ForMember(dest => dest.ACdimension, opt => opt.MapFrom(s => s.AcAcDimension))
                .ForMember(dest => dest.ACpvpLine, opt => opt.MapFrom(s => s.AcAcPvpLine))
                .ForMember(dest => dest.ACpvpGroup, opt => opt.MapFrom(s => s.AnAcPvpGroup))
                .ForMember(dest => dest.ACproject, opt => opt.MapFrom(s => s.AcAcProject))
                .ForMember(dest => dest.ACpayoutMethod, opt => opt.MapFrom(s => s.AcAcPayoutMethod))
                .ForMember(dest => dest.ACaccrounting, opt => opt.MapFrom(s => s.AcAcAccrounting))
                .ForMember(dest => dest.ACsetoffDate, opt => opt.MapFrom(s => s.AdAcSetoffDate))
                .ForMember(dest => dest.ACpriceCor, opt => opt.MapFrom(s => LanreVex.WebApi.Helpers.DecimalHelper.ToDecimalSafe(s.AnAcPriceCor)))

                .ForMember(dest => dest.VCurrencyIdent, opt => opt.MapFrom(s => s.AcAcCurrencylinkNavigation != null ? s.AcAcCurrencylinkNavigation.AnIdent : 0))
                .ForMember(dest => dest.VCurrencyName, opt => opt.MapFrom(s => s.AcAcCurrencylinkNavigation != null ? s.AcAcCurrencylinkNavigation.AcName : string.Empty))
                .ForMember(dest => dest.VCurrencyShortName, opt => opt.MapFrom(s => s.AcAcCurrencylinkNavigation != null ? s.AcAcCurrencylinkNavigation.AcShortName : string.Empty))

                .ForMember(dest => dest.UnitIdent, opt => opt.MapFrom(s => s.AcAcDeptNavigation != null ? s.AcAcDeptNavigation.AnIdent : 0))
                .ForMember(dest => dest.UnitName, opt => opt.MapFrom(s => s.AcAcDeptNavigation != null ? s.AcAcDeptNavigation.AcName : string.Empty))
                .ForMember(dest => dest.UnitShortName, opt => opt.MapFrom(s => s.AcAcDeptNavigation != null ? s.AcAcDeptNavigation.AcShortName : string.Empty))

                .ForMember(dest => dest.VatRateIdent, opt => opt.MapFrom(s => s.AcAcVatNavigation != null ? s.AcAcVatNavigation.AnIdent : 0))
                .ForMember(dest => dest.VatRateName, opt => opt.MapFrom(s => s.AcAcVatNavigation != null ? s.AcAcVatNavigation.AcName : string.Empty))
                .ForMember(dest => dest.VatRateShortName, opt => opt.MapFrom(s => s.AcAcVatNavigation != null ? s.AcAcVatNavigation.AcShortName : string.Empty))

                .ForMember(dest => dest.CostDriverIdent, opt => opt.MapFrom(s => s.AnAcIdDriver))
                .ForMember(dest => dest.CostDriverName, opt => opt.MapFrom(s => s.AcAcDrvNavigation != null ? s.AcAcDrvNavigation.AcName : string.Empty))
                .ForMember(dest => dest.OrderIdent, opt => opt.MapFrom(s => s.AnKey))
                .ForMember(dest => dest.OrderName, opt => opt.MapFrom(s => s.AcMvTrNavigation != null ? s.AcMvTrNavigation.AcName : string.Empty))
                .ForMember(dest => dest.PaymentProposalLineIdent, opt => opt.MapFrom(s => s.AnAcPvpLine))
                .ForMember(dest => dest.PaymentProposalLineName, opt => opt.MapFrom(s => s.AcAcPvpLineNavigation != null ? s.AcAcPvpLineNavigation.AcName : string.Empty))
                .ForMember(dest => dest.ProjectThreadIdent, opt => opt.MapFrom(s => s.AnAcProject))
                .ForMember(dest => dest.ProjectThreadName, opt => opt.MapFrom(s => s.AcAcProjectNavigation != null ? s.AcAcProjectNavigation.AcName : string.Empty))
                .ForMember(dest => dest.ProjectThreadIssuer, opt => opt.MapFrom(s => s.AcAcProjectNavigation != null ? s.AcAcProjectNavigation.AcIssuer : string.Empty))
                .ForMember(dest => dest.CreatedBy, opt => opt.MapFrom(s => s.AcAcCreator));
            // These follow-up calls match those for VRwInventoryLink one for one, so the
            // stored-procedure result and the view produce the same PaInventoryLink. Keep both
            // groups in step when either one changes.
            CreateMap<TPaAcGetOrderInvoiceRemainderRes, PaInventoryLink>()
                .ForMember(dest => dest.OrderAlreadyInvoicedValue, opt => opt.MapFrom(s => (s.AcKeyNavigation != null ? s.AcKeyNavigation.AnTotalInventoryValue : 0)));
            CreateMap<TPaAcGetOrderInvoiceRemainderRes, PaInventoryLink>().ForMember(dest => dest.VerifyStatus, opt => opt.MapFrom(s => s.AcVerifyStatus));
            CreateMap<TPaAcGetOrderInvoiceRemainderRes, PaInventoryLink>().ForMember(dest => dest.KeyMFormatted, opt => opt.MapFrom(s => InvoiceHelper.FormatAcKey(s.AcKeyM)));
            CreateMap<TPaAcGetOrderInvoiceRemainderRes, PaInventoryLink>().ForMember(dest => dest.KeyVFormatted, opt => opt.MapFrom(s => InvoiceHelper.FormatAcKey(s.AcKeyV)));
            CreateMap<TPaAcGetOrderInvoiceRemainderRes, PaInventoryLink>().ForMember(dest => dest.VerifyStatus, opt => opt.MapFrom(s => s.AcVerifyStatusNavigation != null ? s.AcVerifyStatusNavigation.AcName : string.Empty));

            // IsEvidence and IsDoc are flag columns turned into booleans. Ident is the document
            // type code AcDocType, not a numeric key.
            CreateMap<TPaSetDocType, DocumentType>()                
                .ForMember(dest => dest.Ident, opt => opt.MapFrom(s => s.AcDocType))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(s => s.AcName))
                .ForMember(dest => dest.ShortName, opt => opt.MapFrom(s => s.AcShortDocName))
                .ForMember(dest => dest.IsEvidence, opt => opt.MapFrom(s => LanreVex.WebApi.Helpers.BooleanHelper.FlagToBoolean(s.AcEvidence)))
                .ForMember(dest => dest.IsDoc, opt => opt.MapFrom(s => LanreVex.WebApi.Helpers.BooleanHelper.FlagToBoolean(s.AcIsDoc)))
                .ForMember(dest => dest.Issuer, opt => opt.MapFrom(s => s.AcIssuer))
                ;
        }
    }
}
