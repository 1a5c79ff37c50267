using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using SELTATIX.Contracts.Enums;

namespace LanreVex.WebApi;
public partial class AutoMapperConfiguration : Profile
{
    /// <summary>
    /// Конструктор
    /// </summary>
    partial void MapSysParamsAndInvoiceItems()
    {
        // Maps the stored settings view to the contract one field per member, so a new setting
        // must be added here explicitly or it keeps the contract's default. Most fields are copied
        // unchanged; the last four, FillRefFromSubj, FillDeptFromPersonResp, SeparSaleCalc
        // and ActionRebateOnly, go through BooleanHelper.FlagToBoolean because the source stores
        // them as flags while the contract exposes true/false. Keep that conversion when moving or
        // renaming those members, since a plain copy would need matching types on both sides.
        this.CreateMap<WebApiDomain.Models.VpaSysParam, PaSysParams>()
            .ForMember(s => s.CalcInvoOutFxRate, opt => opt.MapFrom(s => s.AcCalcInvoOutFxrate))
            .ForMember(s => s.CalcInvoInFxRate, opt => opt.MapFrom(s => s.AcCalcInvoInFxrate))
            .ForMember(s => s.Price0, opt => opt.MapFrom(s => s.AcPrice0))
            .ForMember(s => s.Price1, opt => opt.MapFrom(s => s.AcPrice1))
            .ForMember(s => s.Price2, opt => opt.MapFrom(s => s.AcPrice2))
            .ForMember(s => s.Price3, opt => opt.MapFrom(s => s.AcPrice3))
            .ForMember(s => s.Price4, opt => opt.MapFrom(s => s.AcPrice4))
            .ForMember(s => s.ItemMethCalcUM2Qntty, opt => opt.MapFrom(s => s.AcItemMethCalcUm2qntty))
            .ForMember(s => s.ItemUM2QnttyRound, opt => opt.MapFrom(s => s.AcItemUm2qnttyRound))
            .ForMember(s => s.RoundQntty, opt => opt.MapFrom(s => s.AnRoundQntty))
            .ForMember(s => s.AcctMinProfMarginOrder, opt => opt.MapFrom(s => s.AnAcctMinProfMarginOrder))
            .ForMember(s => s.FiscalDate, opt => opt.MapFrom(s => s.AdFiscalDate))
            .ForMember(s => s.FiscalDateNew, opt => opt.MapFrom(s => s.AdFiscalDateNew))
            .ForMember(s => s.GenerSubjNoLen, opt => opt.MapFrom(s => s.AnGenerSubjNoLen))
            .ForMember(s => s.GenerSubjNoField, opt => opt.MapFrom(s => s.AcGenerSubjNoField))
            .ForMember(s => s.GenerSubjNoConst, opt => opt.MapFrom(s => s.AcGenerSubjNoConst))
            .ForMember(s => s.GenerSubjNoFieldLen, opt => opt.MapFrom(s => s.AnGenerSubjNoFieldLen))
            .ForMember(s => s.FiscStartCounter, opt => opt.MapFrom(s => s.AdFiscStartCounter))
            .ForMember(s => s.FiscalMark1, opt => opt.MapFrom(s => s.AcFiscalMark1))
            .ForMember(s => s.FiscalMark2, opt => opt.MapFrom(s => s.AcFiscalMark2))
            .ForMember(s => s.GenerItemNoLen, opt => opt.MapFrom(s => s.AnGenerItemNoLen))
            .ForMember(s => s.GenerItemNoField, opt => opt.MapFrom(s => s.AcGenerItemNoField))
            .ForMember(s => s.GenerItemNoConst, opt => opt.MapFrom(s => s.AcGenerItemNoConst))
            .ForMember(s => s.GenerItemNoFieldLen, opt => opt.MapFrom(s => s.AnGenerItemNoFieldLen))
            .ForMember(s => s.MoveNonMatOpenDate, opt => opt.MapFrom(s => s.AdMoveNonMatOpenDate))
            .ForMember(s => s.MoveOpenDate, opt => opt.MapFrom(s => s.AdMoveOpenDate))
            .ForMember(s => s.PrimCurrency, opt => opt.MapFrom(s => s.AcPrimCurrency))
            .ForMember(s => s.SetsItemSrchSubjCode, opt => opt.MapFrom(s => s.AcSetsItemSrchSubjCode))
            .ForMember(s => s.ExternalIDControl, opt => opt.MapFrom(s => s.AcExternalIdcontrol))
            .ForMember(s => s.CalcInvoOutFallDue, opt => opt.MapFrom(s => s.AcCalcInvoOutFallDue))
            .ForMember(s => s.CalcInvoInFallDue, opt => opt.MapFrom(s => s.AcCalcInvoInFallDue))
            .ForMember(s => s.FillRefFromSubj, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcFillRefFromSubj)))
            .ForMember(s => s.FillDeptFromPersonResp, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcFillDeptFromPersonResp)))
            .ForMember(s => s.SeparSaleCalc, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcSeparSaleCalc)))
            .ForMember(s => s.ActionRebateOnly, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcActionRebateOnly)))
            .ForMember(dest => dest.DefaultVATCode, opt => opt.MapFrom(s => s.AcVatcodeDefault))
            .ForMember(dest => dest.DefaultSetOfItem, opt => opt.MapFrom(s => s.AcSetOfItem))
            .ForMember(dest => dest.DefaultDecimalPlacesValue, opt => opt.MapFrom(s => s.AnDecPlacesValue))
            .ForMember(dest => dest.DefaultDecimalPlacesPrice, opt => opt.MapFrom(s => s.AnDecPlacesPrice))
            .ForMember(dest => dest.DefaultDecimalPlacesQuantity, opt => opt.MapFrom(s => s.AnDecPlacesQty))
            .ForMember(dest => dest.CompanyLogo, opt => opt.MapFrom(s => s.AcCompanyImage != null ? Convert.ToBase64String(s.AcCompanyImage) : string.Empty))
            .ForMember(dest => dest.IsVATObligee, opt => opt.MapFrom(s => WebApiDomain.Helpers.SaleMetHelper.IsVATObligee(s.AcOurCompanyNavigation.AcSuppSaleMet, s.AcOurCompanyNavigation.AcCountryNavigation != null ? Localization.Parse(s.AcOurCompanyNavigation.AcCountryNavigation.AcIsocode) : default(Localization.Code))))
            .ForMember(dest => dest.MinPasswordLength, opt => opt.MapFrom(s => s.AnMinLenOfPassword))
            .ForMember(dest => dest.Currency, opt => opt.MapFrom(s => s.AcPrimCurrency))
            .ForMember(dest => dest.OrderDaysValid, opt => opt.MapFrom(s => s.AnDefDaysForOrderValid))
            .ForMember(dest => dest.CompanyCountryCode, opt => opt.MapFrom(s => s.AcOurCompanyNavigation != null && s.AcOurCompanyNavigation.AcCountryNavigation != null ? s.AcOurCompanyNavigation.AcCountryNavigation.AcIsocode : (string)null))
            .ForMember(dest => dest.AcOurCompanyCode, opt => opt.MapFrom(s => s.AcOurCompanyNavigation != null ? s.AcOurCompanyNavigation.AcCode : string.Empty))
            .ForMember(dest => dest.AcOurCompanyName, opt => opt.MapFrom(s => s.AcOurCompanyNavigation != null ? s.AcOurCompanyNavigation.AcName2 : string.Empty))
            .ForMember(dest => dest.Country, opt => opt.MapFrom(s => s.AcCountry))
            .ForMember(dest => dest.DocKeyLenYear, opt => opt.MapFrom(s => s.AnDocKeyLenYear))
            .ForMember(dest => dest.DocKeyLenDocType, opt => opt.MapFrom(s => s.AnDocKeyLenDocType))
            .ForMember(dest => dest.DocKeyLenNumber, opt => opt.MapFrom(s => s.AnDocKeyLenNumber))
            .ForMember(dest => dest.RoundT, opt => opt.MapFrom(s => s.AnRoundT))
            .ForMember(dest => dest.RoundValue, opt => opt.MapFrom(s => s.AnRoundValue))
            .ForMember(dest => dest.RoundPrice, opt => opt.MapFrom(s => s.AnRoundPrice))
            .ForMember(dest => dest.RoundTfc, opt => opt.MapFrom(s => s.AnRoundTfc))
            .ForMember(dest => dest.RoundValueOc, opt => opt.MapFrom(s => s.AnRoundValueOc))
            .ForMember(dest => dest.RoundReceiving, opt => opt.MapFrom(s => s.AnRoundReceiving))
            .ForMember(dest => dest.RoundPos, opt => opt.MapFrom(s => s.AnRoundPos))
            .ForMember(dest => dest.RoundPosItem, opt => opt.MapFrom(s => s.AnRoundPosItem));

        // Maps an invoice line record to the data used to update that line. The members,
        // including the three rebate fields, VAT rate and code, and unit, are copied unchanged by
        // name. Members of InvoiceItemUpdateData not listed here are left to AutoMapper's name
        // matching or keep their defaults.
        this.CreateMap<WebApiDomain.Models.THeMoveItem, InvoiceItemUpdateData>(MemberList.None)
            .ForMember(s => s.Ident, opt => opt.MapFrom(s => s.AcIdent))
            .ForMember(s => s.Name, opt => opt.MapFrom(s => s.AcName))
            .ForMember(s => s.Price, opt => opt.MapFrom(s => s.AnPrice))
            .ForMember(s => s.Quantity, opt => opt.MapFrom(s => s.AnQty))
            .ForMember(s => s.PackQuantity, opt => opt.MapFrom(s => s.AnPackQty))
            .ForMember(s => s.PriceCurrency, opt => opt.MapFrom(s => s.AnPriceCurrency))
            .ForMember(s => s.Department, opt => opt.MapFrom(s => s.AcDept))
            .ForMember(s => s.Rabate, opt => opt.MapFrom(s => s.AnRebate))
            .ForMember(s => s.Rabate1, opt => opt.MapFrom(s => s.AnRebate1))
            .ForMember(s => s.Rabate2, opt => opt.MapFrom(s => s.AnRebate2))
            .ForMember(s => s.Rabate3, opt => opt.MapFrom(s => s.AnRebate3))
            .ForMember(s => s.Note, opt => opt.MapFrom(s => s.AcNote))
            .ForMember(s => s.VAT, opt => opt.MapFrom(s => s.AnVat))
            .ForMember(s => s.VATCode, opt => opt.MapFrom(s => s.AcVatcode))
            .ForMember(s => s.MeasurementUnit, opt => opt.MapFrom(s => s.AcUm))
            .ForMember(s => s.VATCodeTR, opt => opt.MapFrom(s => s.AcVatcodeTr))
            .ForMember(s => s.SalePrice, opt => opt.MapFrom(s => s.AnSalePrice))
            .ForMember(s => s.CostDrv, opt => opt.MapFrom(s => s.AcCostDrv))
            .ForMember(s => s.RTPrice, opt => opt.MapFrom(s => s.AnRtprice))
            .ForMember(s => s.ExemptFromVATSType, opt => opt.MapFrom(s => s.AcExemptFromVATSType))
            .ForMember(s => s.Duty, opt => opt.MapFrom(s => s.AnDuty));

        // The line's key and number, for removing the lines an invoice or received bill update
        // leaves out.
        this.CreateMap<WebApiDomain.Models.THeMoveItem, InvoiceItemRemoveData>();
    }
}
