/*
 * Registers AutoMapper maps between the database entity and view types and the version-2 API
 * contracts, grouped into system parameters, company settings and work shifts. The constructor
 * calls the three groups in turn, and each CreateMap call records its map in this profile. Most
 * maps rename prefixed columns such as AcKey or AnQty to contract names, and some turn flags into
 * booleans through BooleanHelper. Where a value comes from a navigation property, the navigation
 * is usually checked for null first and falls back to an empty string, null, false or default.
 */
using System;
using AutoMapper;
using SELTATIX.Contracts.Enums;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Contracts.v2.CompanySettingsV2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using CompanySettingsParams = LanreVex.WebApi.Contracts.v2.CompanySettingsV2.CompanySettingsParams;

namespace LanreVex.WebApi;

/// <summary>
/// AutoMapper reads the maps of a Profile subclass when this class is added to a mapper
/// configuration, so any new map belongs in one of the private methods below.
/// </summary>
public class AutoMapperV2Configuration : Profile
{
    /// <summary>
    /// Every map is registered during construction; a group method that is not called here adds
    /// nothing to the configuration.
    /// </summary>
    public AutoMapperV2Configuration()
    {
        SysParam();
        CompanySettings();
        WorkShift();
    }

    private void SysParam()
    {
        // IsVATObligee passes the company's sale method and, when a country navigation is loaded,
        // the country parsed from its ISO code (otherwise default) to SaleMetHelper. OurCompany
        // becomes default when no company navigation is present, and its CountryCode falls back to
        // an empty string when the country is missing.
        CreateMap<VpaSysParam, SysParamDto>()
            .ForMember(m => m.DefaultDecimalPlacesPrice, opt => opt.MapFrom(x => x.AnDecPlacesPrice))
            .ForMember(m => m.DefaultDecimalPlacesQuantity, opt => opt.MapFrom(x => x.AnDecPlacesQty))
            .ForMember(m => m.DefaultDecimalPlacesValue, opt => opt.MapFrom(x => x.AnDecPlacesValue))
            .ForMember(
                m => m.IsVATObligee,
                opt => opt.MapFrom(x => SaleMetHelper.IsVATObligee(
                    x.AcOurCompanyNavigation.AcSuppSaleMet,
                    x.AcOurCompanyNavigation.AcCountryNavigation != null
                        ? Localization.Parse(x.AcOurCompanyNavigation.AcCountryNavigation.AcIsocode)
                        : default)))
            .ForMember(m => m.PrimCurrency, opt => opt.MapFrom(x => x.AcPrimCurrency))
            .ForMember(m => m.AcBankPrimary, opt => opt.MapFrom(x => x.AcBankPrimary))
            .ForMember(
                m => m.OurCompany,
                opt => opt.MapFrom(x =>
                    x.AcOurCompanyNavigation != null
                        ? new SysParamCompany
                        {
                            CompanyId = x.AcOurCompanyNavigation.AcSubject,
                            CompanyName = x.AcOurCompanyNavigation.AcName2,
                            CountryCode = x.AcOurCompanyNavigation.AcCountryNavigation != null
                                ? x.AcOurCompanyNavigation.AcCountryNavigation.AcIsocode
                                : string.Empty
                        }
                        : default));

        // PocSysController's settings: its members from the columns SysParamDto's members of the
        // same names read.
        CreateMap<VpaSysParam, Controllers.Poc.Sys.PocSysDto>()
            .ForMember(m => m.DefaultDecimalPlacesPrice, opt => opt.MapFrom(x => x.AnDecPlacesPrice))
            .ForMember(m => m.DefaultDecimalPlacesQuantity, opt => opt.MapFrom(x => x.AnDecPlacesQty))
            .ForMember(m => m.DefaultDecimalPlacesValue, opt => opt.MapFrom(x => x.AnDecPlacesValue))
            .ForMember(
                m => m.IsVATObligee,
                opt => opt.MapFrom(x => SaleMetHelper.IsVATObligee(
                    x.AcOurCompanyNavigation.AcSuppSaleMet,
                    x.AcOurCompanyNavigation.AcCountryNavigation != null
                        ? Localization.Parse(x.AcOurCompanyNavigation.AcCountryNavigation.AcIsocode)
                        : default)))
            .ForMember(m => m.PrimCurrency, opt => opt.MapFrom(x => x.AcPrimCurrency));

        // ReverseMap also registers the opposite direction, so both types convert into each other
        // by matching member names.
        CreateMap<InvoiceProcedureResponse, CashRegCreFromMoveResponse>()
            .ReverseMap();
            
        // Marked and CreateNewDoc are converted from flag values to booleans by FlagToBoolean;
        // every other member is matched by name.
        CreateMap<Contracts.AdvancePaymentCancelItem, AdvancePaymentCancelItemDto>()
            .ForMember(m => m.Marked, opt => opt
                .MapFrom(x => BooleanHelper.FlagToBoolean(x.Marked)))
            .ForMember(m => m.CreateNewDoc, opt => opt
                .MapFrom(x => BooleanHelper.FlagToBoolean(x.CreateNewDoc)));


        // The display members read names through navigations, so a move whose receiver is not
        // loaded still yields ReceiverId from AcReceiver but gets an empty ReceiverDisplay.
        // StatusDisplay falls back to null rather than an empty string.
        CreateMap<THeMove, TransferGridData>()
            .ForMember(m => m.AcKey, opt => opt
                .MapFrom(x => x.AcKey))
            .ForMember(m => m.AcKeyDisplay, opt => opt
                .MapFrom(x => x.AcKeyView))
            .ForMember(m => m.ReceiverId, opt => opt
                .MapFrom(x => x.AcReceiver))
            .ForMember(m => m.ReceiverDisplay, opt => opt
                .MapFrom(x => x.AcReceiverNavigation != null
                    ? x.AcReceiverNavigation.AcName2
                    : string.Empty))
            .ForMember(m => m.IssuerId, opt => opt
                .MapFrom(x => x.AcIssuer))
            .ForMember(m => m.IssuerDisplay, opt => opt
                .MapFrom(x => x.AcIssuerNavigation != null
                    ? x.AcIssuerNavigation.AcName2
                    : string.Empty))
            .ForMember(m => m.Date, opt => opt
                .MapFrom(x => x.AdDate))
            .ForMember(m => m.Status, opt => opt
                .MapFrom(x => x.AcVerifyStatus))
            .ForMember(v => v.StatusDisplay, opt => opt
                .MapFrom(s => s.AcVerifyStatusNavigation != null
                    ? s.AcVerifyStatusNavigation.AcName
                    : null))
            .ForMember(m => m.ForPay, opt => opt
                .MapFrom(x => x.AnForPay))
            .ForMember(m => m.CurrencyValue, opt => opt
                .MapFrom(x => x.AnCurrValue))
            .ForMember(m => m.Value, opt => opt
                .MapFrom(x => x.AnValue));

        // Because the forward members are plain property paths, ReverseMap writes ItemQid,
        // ClassProdByAct and DocType back into AnItemQid, AcClassProdByAct and AcDocType.
        CreateMap<THeSetItemCpa, PaSetItemCpa>()
            .ForMember(d => d.ItemQid, opt => opt
                .MapFrom(src => src.AnItemQid))
            .ForMember(d => d.ClassProdByAct, opt => opt
                .MapFrom(src => src.AcClassProdByAct))
            .ForMember(d => d.DocType, opt => opt
                .MapFrom(src => src.AcDocType))
            .ReverseMap();

        // IsReserved is turned into the table's flag by BooleanToFlag, and Reserved is copied into
        // AnReserved. Destination members not named here are left to IgnoreAllNonExisting.
        CreateMap<TransferSerialNumberItem, THeOrderItemSerialNo>()
            .ForMember(v => v.AdDateDue, opt => opt
                .MapFrom(s => s.DateDue))
            .ForMember(v => v.AcIdent, opt => opt
                .MapFrom(s => s.Ident))
            .ForMember(v => v.AcIsReserved, opt => opt
                .MapFrom(s => BooleanHelper.BooleanToFlag(s.IsReserved)))
            .ForMember(v => v.AcPackage, opt => opt
                .MapFrom(s => s.Package))
            .ForMember(v => v.AnPackQty, opt => opt
                .MapFrom(s => s.PackQty))
            .ForMember(v => v.AnQty, opt => opt
                .MapFrom(s => s.Qty))
            .ForMember(v => v.AnReserved, opt => opt
                .MapFrom(s => s.Reserved))
            .ForMember(v => v.AcSerialNo, opt => opt
                .MapFrom(s => s.SerialNo))
            .IgnoreAllNonExisting();
        
        // Follows the order-item map above, except that there are no reservation members on this
        // target.
        CreateMap<TransferSerialNumberItem, THeMoveItemSerialNo>()
            .ForMember(v => v.AdDateDue, opt => opt
                .MapFrom(s => s.DateDue))
            .ForMember(v => v.AcIdent, opt => opt
                .MapFrom(s => s.Ident))
            .ForMember(v => v.AcPackage, opt => opt
                .MapFrom(s => s.Package))
            .ForMember(v => v.AnPackQty, opt => opt
                .MapFrom(s => s.PackQty))
            .ForMember(v => v.AnQty, opt => opt
                .MapFrom(s => s.Qty))
            .ForMember(v => v.AcSerialNo, opt => opt
                .MapFrom(s => s.SerialNo))
            .IgnoreAllNonExisting();
        
        // Quantity and QuantityNew both take AnQty while QuantityOld is fixed at 0, so a row with
        // AnQty 5 becomes Quantity 5, QuantityOld 0, QuantityNew 5. A null AnPackQty becomes
        // PackQty 0. DateDue and DateDueNew both come from AdDateDue, and Date and SNType are
        // ignored explicitly after IgnoreAllNonExisting.
        CreateMap<THeMoveItemSerialNo, MoveUpdateSerialNo>()
            .ForMember(v => v.Ident, opt => opt
                .MapFrom(s => s.AcIdent))
            .ForMember(v => v.SerialNo, opt => opt
                .MapFrom(s => s.AcSerialNo))
            .ForMember(v => v.AcKey, opt => opt
                .MapFrom(s => s.AcKey))
            .ForMember(v => v.AnNo, opt => opt
                .MapFrom(s => s.AnNo))
            .ForMember(v => v.Quantity, opt => opt
                .MapFrom(s => s.AnQty))
            .ForMember(v => v.QuantityOld, opt => opt
                .MapFrom(s => 0))
            .ForMember(v => v.QuantityNew, opt => opt
                .MapFrom(s => s.AnQty))
            .ForMember(v => v.DateDueNew, opt => opt
                .MapFrom(s => s.AdDateDue))
            .ForMember(v => v.SNWOType, opt => opt
                .MapFrom(s => s.AcSnwotype))
            .ForMember(v => v.Package, opt => opt
                .MapFrom(s => s.AcPackage))
            .ForMember(v => v.PackQty, opt => opt
                .MapFrom(s => s.AnPackQty ?? 0))
            .ForMember(v => v.Type, opt => opt
                .MapFrom(s => s.AcType))
            .IgnoreAllNonExisting()
            .ForMember(v => v.DateDue, opt => opt.MapFrom(s => s.AdDateDue))
            .ForMember(v => v.Date, opt => opt.Ignore())
            .ForMember(v => v.SNType, opt => opt.Ignore());
        
        // Same members as the move map above, but Receiver, Issuer, InvoiceType, DocType, Date and
        // SNType are ignored one by one instead of calling IgnoreAllNonExisting. Any further
        // destination member without a matching source would then be reported if the configuration
        // is validated.
        CreateMap<THeOrderItemSerialNo, MoveUpdateSerialNo>()
            .ForMember(v => v.Ident, opt => opt
                .MapFrom(s => s.AcIdent))
            .ForMember(v => v.SerialNo, opt => opt
                .MapFrom(s => s.AcSerialNo))
            .ForMember(v => v.AcKey, opt => opt
                .MapFrom(s => s.AcKey))
            .ForMember(v => v.AnNo, opt => opt
                .MapFrom(s => s.AnNo))
            .ForMember(v => v.Quantity, opt => opt
                .MapFrom(s => s.AnQty))
            .ForMember(v => v.QuantityOld, opt => opt
                .MapFrom(s => 0))
            .ForMember(v => v.QuantityNew, opt => opt
                .MapFrom(s => s.AnQty))
            .ForMember(v => v.DateDueNew, opt => opt
                .MapFrom(s => s.AdDateDue))
            .ForMember(v => v.SNWOType, opt => opt
                .MapFrom(s => s.AcSnwotype))
            .ForMember(v => v.Package, opt => opt
                .MapFrom(s => s.AcPackage))
            .ForMember(v => v.PackQty, opt => opt
                .MapFrom(s => s.AnPackQty ?? 0))
            .ForMember(v => v.Type, opt => opt
                .MapFrom(s => s.AcType))
            .ForMember(v => v.Receiver, opt => opt.Ignore())
            .ForMember(v => v.Issuer, opt => opt.Ignore())
            .ForMember(v => v.InvoiceType, opt => opt.Ignore())
            .ForMember(v => v.DocType, opt => opt.Ignore())
            .ForMember(v => v.DateDue, opt => opt.MapFrom(s => s.AdDateDue))
            .ForMember(v => v.Date, opt => opt.Ignore())
            .ForMember(v => v.SNType, opt => opt.Ignore());

        // Converts between the view model and ProdStTree in both directions by matching member
        // names.
        CreateMap<ProdStTreeViewModel, ProdStTree>()
            .ReverseMap();

        // A line of the product structure (SetProdStController.Create) under the table's names;
        // the tree's computed members have no column.
        CreateMap<THeSetProdSt, ProdStTree>()
            .IgnoreAllNonExisting()
            .ReverseMap();
    }

    /// <summary>
    /// Builds the company-settings contracts from TPaSysParam. Here every path through
    /// AcOurCompanyNavigation is checked for null, so a parameter row without a company still maps.
    /// </summary>
    private void CompanySettings()
    {
        // VatPayer is false when there is no company. If the company has no country navigation,
        // IsVATObligee receives default instead of a parsed localization, and CountryCode is an
        // empty string. CompanyId and CompanyName fall back to empty strings as well.
        CreateMap<TPaSysParam, CompanySettingsParams>()
            .ForMember(v => v.CompanyId, opt => opt
                .MapFrom(s => s.AcOurCompanyNavigation != null ? s.AcOurCompanyNavigation.AcSubject : string.Empty))
            .ForMember(v => v.CompanyName, opt => opt
                .MapFrom(s => s.AcOurCompanyNavigation != null ? s.AcOurCompanyNavigation.AcName2 : string.Empty))
            .ForMember(v => v.VatPayer, opt => opt
                .MapFrom(s => s.AcOurCompanyNavigation != null
                    ? SaleMetHelper.IsVATObligee(s.AcOurCompanyNavigation.AcSuppSaleMet,
                        s.AcOurCompanyNavigation.AcCountryNavigation != null
                            ? Localization.Parse(s.AcOurCompanyNavigation.AcCountryNavigation.AcIsocode)
                            : default)
                    : false))
            .ForMember(v => v.CountryCode, opt => opt
                .MapFrom(s => s.AcOurCompanyNavigation != null && s.AcOurCompanyNavigation.AcCountryNavigation != null
                    ? s.AcOurCompanyNavigation.AcCountryNavigation.AcIsocode
                    : string.Empty))
            .ForMember(v => v.FiscalMark1, opt => opt
                .MapFrom(s => s.AcFiscalMark1))
            .ForMember(v => v.FiscalMark2, opt => opt
                .MapFrom(s => s.AcFiscalMark2))
            .ForMember(v => v.FiscalCounterStart, opt => opt
                .MapFrom(s => s.AdFiscStartCounter));
                    
        // Only CompanyId needs an explicit path through the company navigation; the remaining
        // CompanyInfo members are matched by name.
        CreateMap<TPaSysParam, CompanyInfo>()
            .ForMember(v => v.CompanyId, opt => opt
                .MapFrom(s => s.AcOurCompanyNavigation != null ? s.AcOurCompanyNavigation.AcSubject : string.Empty));
    }

    /// <summary>
    /// Maps the work-shift table row to its domain model and back.
    /// </summary>
    private void WorkShift()
    {
        // The forward map leaves AcName unset on SetWorkShift, and other unmatched members go to
        // IgnoreAllNonExisting. ReverseMap supplies the conversion back to the table type.
        CreateMap<THrSetWorkShift, SetWorkShift>()
            .ForMember(d => d.AcName, o => o.Ignore())
            .IgnoreAllNonExisting()
            .ReverseMap();
    }
}
