using System;
using System.Web;
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi;

/// <summary>
/// The profile name passed to the base is the name AutoMapper registers this profile under.
/// </summary>
public partial class AutoMapperConfiguration : Profile
{
    private void Maps19()
    {
        // Maps the measurement-unit record to the API contract; members not named here map only by
        // AutoMapper's same-name convention.
        CreateMap<THeSetUm, PaMeasurementUnit>()
            .ForMember(s => s.Code, opt => opt.MapFrom(s => s.AcUm))
            .ForMember(s => s.Name, opt => opt.MapFrom(s => s.AcName))
            .ForMember(s => s.InUnit, opt => opt.MapFrom(s => s.AcInterUm))
            ;

        // The item-type code feeds both Code and the composite Name.
        CreateMap<THeSetItemType, PaSetItemType>()
            .ForMember(s => s.Code, opt => opt.MapFrom(s => s.AcSetOfItem))
            .ForMember(s => s.Name, opt => opt.MapFrom(s => s.AcName + (String.IsNullOrEmpty(s.AcSetOfItem) ? "" : " - " + s.AcSetOfItem)))
            .ForMember(s => s.Type, opt => opt.MapFrom(s => s.AcType))
            ;


        // Incoming partner data to a database record: nullable text fields become empty strings,
        // so the record never carries null for them.
        CreateMap<Subject, THeSetSubj>()
            .ForMember(s => s.PriceRate, opt => opt.MapFrom(s => s.PriceRate ?? string.Empty))
            .ForMember(s => s.Consignee, opt => opt.MapFrom(s => s.Consignee ?? string.Empty))
            .ForMember(s => s.IdentList, opt => opt.MapFrom(s => s.IdentList))
            .ForMember(s => s.DaysForPayment, opt => opt.MapFrom(s => s.DaysForPayment))
            .ForMember(s => s.PermitLumpCompen, opt => opt.MapFrom(s => s.PermitLumpCompen))
            .ForMember(s => s.RotationNumber, opt => opt.MapFrom(s => s.RotationNumber))
            .ForMember(s => s.SwiftCode, opt => opt.MapFrom(s => s.SwiftCode ?? string.Empty))
            .ForMember(s => s.BankCode, opt => opt.MapFrom(s => s.BankCode ?? string.Empty))
            .ForMember(s => s.NationalClearingCode, opt => opt.MapFrom(s => s.NationalClearingCode ?? string.Empty))
            .ForMember(s => s.DaysForPaymentSupplier, opt => opt.MapFrom(s => s.DaysForPaymentSupplier))
            .ForMember(s => s.AllowStockInMinus, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.AllowStockInMinus)))
            .ForMember(s => s.WarehouseStockNotInQty, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.WarehouseStockNotInQty)))
            .ForMember(s => s.StockValue, opt => opt.MapFrom(s => s.StockValue))
            .ForMember(s => s.DateInventory, opt => opt.MapFrom(s => s.DateInventory))
            .ForMember(s => s.SeparSaleCalc, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.SeparSaleCalc)))
            .ForMember(s => s.Payer, opt => opt.MapFrom(s => s.Payer ?? string.Empty))
            .ForMember(s => s.TransporterId, opt => opt.MapFrom(s => string.Empty))
            .ForMember(s => s.ForwarderId, opt => opt.MapFrom(s => string.Empty))
            .ForMember(s => s.StatArea, opt => opt.MapFrom(s => string.Empty))
            .ForMember(s => s.IdentDatesCd, opt => opt.MapFrom(s => string.Empty))
            .ForMember(s => s.OrigPlaceId, opt => opt.MapFrom(s => string.Empty))
            .ForMember(s => s.FreeCd1, opt => opt.MapFrom(s => string.Empty))
            .ForMember(s => s.FreeCd2, opt => opt.MapFrom(s => string.Empty))
            .ForMember(s => s.FreeCd3, opt => opt.MapFrom(s => string.Empty))
            .ForMember(s => s.VatMonetaryLimit, opt => opt.MapFrom(s => string.Empty))
            .ForMember(s => s.AddrtypeFlg, opt => opt.MapFrom(s => string.Empty))
            .ForMember(s => s.AllowOutMinus, opt => opt.MapFrom(s => string.Empty))
            .ForMember(s => s.CarrierCountFlg, opt => opt.MapFrom(s => string.Empty))
            .ForMember(s => s.Branch, opt => opt.MapFrom(s => string.Empty))
            .ForMember(s => s.WorkersSet, opt => opt.MapFrom(s => string.Empty))
            .ForMember(s => s.IdentDroleCd, opt => opt.MapFrom(s => string.Empty))
            .ForMember(s => s.CustomsForwarderId, opt => opt.MapFrom(s => string.Empty))
            .ForMember(s => s.ReverseChargeFlg, opt => opt.MapFrom(s => string.Empty))
            .ForMember(s => s.LevyCode, opt => opt.MapFrom(s => string.Empty))
            .ForMember(s => s.ZeroDayFlg, opt => opt.MapFrom(s => string.Empty))
            .ForMember(s => s.IgnorePaymzsFlg, opt => opt.MapFrom(s => string.Empty))
            .ForMember(s => s.IsNonResPay, opt => opt.MapFrom(s => string.Empty))
            .ForMember(s => s.ExportStopFlg, opt => opt.MapFrom(s => string.Empty))
            .ForMember(s => s.BankAccountNo, opt => opt.MapFrom(s => string.Empty));
    }
}
