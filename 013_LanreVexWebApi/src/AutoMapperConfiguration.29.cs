using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;

namespace LanreVex.WebApi;
public partial class AutoMapperConfiguration : Profile
{
    /// <summary>
    /// Конструктор
    /// </summary>
    public AutoMapperConfiguration()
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
            .ForMember(s => s.AcActionRebateOnly, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcActionRebateOnly)));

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
            .ForMember(s => s.AcUm, opt => opt.MapFrom(s => s.AcUm));
    }
}
