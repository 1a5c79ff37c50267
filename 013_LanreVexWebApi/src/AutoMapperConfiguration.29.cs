using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;

namespace LanreVex.WebApi;
public partial class AutoMapperConfiguration : Profile
{
    /// <summary>
    /// Конструктор
    /// </summary>
    private void Maps29()
    {
        // Maps the stored settings view to the contract one field per member, so a new setting
        // must be added here explicitly or it keeps the contract's default. Most fields are copied
        // unchanged; the last four, AcFillRefFromSubj, AcFillDeptFromPersonResp, AcSeparSaleCalc
        // and AcActionRebateOnly, go through BooleanHelper.FlagToBoolean because the source stores
        // them as flags while the contract exposes true/false. Keep that conversion when moving or
        // renaming those members, since a plain copy would need matching types on both sides.
        this.CreateMap<WebApiDomain.Models.VpaSysParam, PaSysParams>()
            .ForMember(s => s.AcCalcInvoOutFxrate, opt => opt.MapFrom(s => s.AcCalcInvoOutFxrate))
            .ForMember(s => s.AcCalcInvoInFxrate, opt => opt.MapFrom(s => s.AcCalcInvoInFxrate))
            .ForMember(s => s.AcPrice0, opt => opt.MapFrom(s => s.AcPrice0))
            .ForMember(s => s.AcPrice1, opt => opt.MapFrom(s => s.AcPrice1))
            .ForMember(s => s.AcPrice2, opt => opt.MapFrom(s => s.AcPrice2))
            .ForMember(s => s.AcPrice3, opt => opt.MapFrom(s => s.AcPrice3))
            .ForMember(s => s.AcPrice4, opt => opt.MapFrom(s => s.AcPrice4))
            .ForMember(s => s.AcItemMethCalcUm2qntty, opt => opt.MapFrom(s => s.AcItemMethCalcUm2qntty))
            .ForMember(s => s.AcItemUm2qnttyRound, opt => opt.MapFrom(s => s.AcItemUm2qnttyRound))
            .ForMember(s => s.AnRoundQntty, opt => opt.MapFrom(s => s.AnRoundQntty))
            .ForMember(s => s.AnAcctMinProfMarginOrder, opt => opt.MapFrom(s => s.AnAcctMinProfMarginOrder))
            .ForMember(s => s.AdFiscalDate, opt => opt.MapFrom(s => s.AdFiscalDate))
            .ForMember(s => s.AdFiscalDateNew, opt => opt.MapFrom(s => s.AdFiscalDateNew))
            .ForMember(s => s.AnGenerSubjNoLen, opt => opt.MapFrom(s => s.AnGenerSubjNoLen))
            .ForMember(s => s.AcGenerSubjNoField, opt => opt.MapFrom(s => s.AcGenerSubjNoField))
            .ForMember(s => s.AcGenerSubjNoConst, opt => opt.MapFrom(s => s.AcGenerSubjNoConst))
            .ForMember(s => s.AnGenerSubjNoFieldLen, opt => opt.MapFrom(s => s.AnGenerSubjNoFieldLen))
            .ForMember(s => s.AdFiscStartCounter, opt => opt.MapFrom(s => s.AdFiscStartCounter))
            .ForMember(s => s.AcFiscalMark1, opt => opt.MapFrom(s => s.AcFiscalMark1))
            .ForMember(s => s.AcFiscalMark2, opt => opt.MapFrom(s => s.AcFiscalMark2))
            .ForMember(s => s.AnGenerItemNoLen, opt => opt.MapFrom(s => s.AnGenerItemNoLen))
            .ForMember(s => s.AcGenerItemNoField, opt => opt.MapFrom(s => s.AcGenerItemNoField))
            .ForMember(s => s.AcGenerItemNoConst, opt => opt.MapFrom(s => s.AcGenerItemNoConst))
            .ForMember(s => s.AnGenerItemNoFieldLen, opt => opt.MapFrom(s => s.AnGenerItemNoFieldLen))
            .ForMember(s => s.AdMoveNonMatOpenDate, opt => opt.MapFrom(s => s.AdMoveNonMatOpenDate))
            .ForMember(s => s.AdMoveOpenDate, opt => opt.MapFrom(s => s.AdMoveOpenDate))
            .ForMember(s => s.AcPrimCurrency, opt => opt.MapFrom(s => s.AcPrimCurrency))
            .ForMember(s => s.AcSetsItemSrchSubjCode, opt => opt.MapFrom(s => s.AcSetsItemSrchSubjCode))
            .ForMember(s => s.AcExternalIdcontrol, opt => opt.MapFrom(s => s.AcExternalIdcontrol))
            .ForMember(s => s.AcCalcInvoOutFallDue, opt => opt.MapFrom(s => s.AcCalcInvoOutFallDue))
            .ForMember(s => s.AcCalcInvoInFallDue, opt => opt.MapFrom(s => s.AcCalcInvoInFallDue))
            .ForMember(s => s.AcFillRefFromSubj, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcFillRefFromSubj)))
            .ForMember(s => s.AcFillDeptFromPersonResp, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcFillDeptFromPersonResp)))
            .ForMember(s => s.AcSeparSaleCalc, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcSeparSaleCalc)))
            .ForMember(s => s.AcActionRebateOnly, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcActionRebateOnly)))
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
            .ForMember(dest => dest.AnRoundingPosItem, opt => opt.MapFrom(s => s.AnRoundPosItem));

        // Maps an invoice line record to the data used to update that line. AnPriceBase is filled
        // from AnPrice, not from a base price field, so both members always carry the same value
        // after mapping. Changing the source price therefore changes both. The other members,
        // including the three rebate fields, VAT rate and code, and unit, are copied unchanged by
        // name. Members of InvoiceItemUpdateData not listed here are left to AutoMapper's name
        // matching or keep their defaults.
        this.CreateMap<WebApiDomain.Models.THeMoveItem, InvoiceItemUpdateData>()
            .ForMember(s => s.AcIdent, opt => opt.MapFrom(s => s.AcIdent))
            .ForMember(s => s.AcName, opt => opt.MapFrom(s => s.AcName))
            .ForMember(s => s.AnPrice, opt => opt.MapFrom(s => s.AnPrice))
            .ForMember(s => s.AnQty, opt => opt.MapFrom(s => s.AnQty))
            .ForMember(s => s.AnPackQty, opt => opt.MapFrom(s => s.AnPackQty))
            .ForMember(s => s.AnPriceBase, opt => opt.MapFrom(s => s.AnPrice))
            .ForMember(s => s.AnPriceCurrency, opt => opt.MapFrom(s => s.AnPriceCurrency))
            .ForMember(s => s.AcDept, opt => opt.MapFrom(s => s.AcDept))
            .ForMember(s => s.AnRebate, opt => opt.MapFrom(s => s.AnRebate))
            .ForMember(s => s.AnRebate1, opt => opt.MapFrom(s => s.AnRebate1))
            .ForMember(s => s.AnRebate2, opt => opt.MapFrom(s => s.AnRebate2))
            .ForMember(s => s.AnRebate3, opt => opt.MapFrom(s => s.AnRebate3))
            .ForMember(s => s.AcNote, opt => opt.MapFrom(s => s.AcNote))
            .ForMember(s => s.AnVat, opt => opt.MapFrom(s => s.AnVat))
            .ForMember(s => s.AcVatcode, opt => opt.MapFrom(s => s.AcVatcode))
            .ForMember(s => s.AcUm, opt => opt.MapFrom(s => s.AcUm))
            .ForMember(s => s.AnVATRatio, opt => opt.MapFrom(s => s.AnPvocincVat))
            .ForMember(s => s.AnAmount, opt => opt.MapFrom(s => s.AnPrice))
            .ForMember(s => s.AnCost, opt => opt.MapFrom(s => s.AnStockPrice))
            .ForMember(s => s.AnTaxCode, opt => opt.MapFrom(s => s.AcVatcodeTr))
            .ForMember(s => s.AnDiscount, opt => opt.MapFrom(s => s.AnRebate))
            .ForMember(s => s.AnNetPrice, opt => opt.MapFrom(s => s.AnSalePrice))
            .ForMember(s => s.AnCostDriver, opt => opt.MapFrom(s => s.AcCostDrv))
            .ForMember(s => s.AnListPrice, opt => opt.MapFrom(s => s.AnRtprice))
            .ForMember(s => s.AnVATReasonMark, opt => opt.MapFrom(s => s.AcExemptFromVATSType))
            .ForMember(s => s.AnAdditionalTax, opt => opt.MapFrom(s => s.AnDuty));
    }
}
