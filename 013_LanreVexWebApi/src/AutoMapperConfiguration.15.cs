using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System;

namespace LanreVex.WebApi;

/// <summary>
/// Profile holding both directions of the partner mapping. Members not named here are left to
/// AutoMapper's matching by name, so renaming a property on either type can silently change what
/// gets copied.
/// </summary>
public partial class AutoMapperConfiguration : Profile
{
    private void Maps15()
    {
        // Entity to contract. AcRegNo, AcPhone, AcHttppath and AcFax are trimmed without a null
        // check, so a null in any of them throws during mapping; AcSwiftcode, AcBankCode, AcNcc
        // and AcWayOfSale are guarded and become empty text instead. Postal falls back to empty
        // text when the post navigation is not loaded. FgStockManage is true only for the exact
        // flag "R", so "r" or " R" map to false.
        CreateMap<THeSetSubj, PaSubject>()
            .ForMember(dest => dest.Code, opt => opt.MapFrom(s => s.AcRegNo.Trim()))
            .ForMember(dest => dest.Telephone, opt => opt.MapFrom(s => s.AcPhone.Trim()))
            .ForMember(dest => dest.Httppath, opt => opt.MapFrom(s => s.AcHttppath.Trim()))
            .ForMember(dest => dest.Telefax, opt => opt.MapFrom(s => s.AcFax.Trim()))
            .ForMember(dest => dest.Statement, opt => opt.MapFrom(s => s.AcStatement))
            .ForMember(dest => dest.FgSuppStatement, opt => opt.MapFrom(s => s.AcSuppStatement))
            .ForMember(dest => dest.Postal, opt => opt.MapFrom(s => s.AcPostNavigation != null ? s.AcPostNavigation.AcName : string.Empty))
            .ForMember(dest => dest.FgPriceRate, opt => opt.MapFrom(s => s.AcPriceRate))
            .ForMember(dest => dest.FgSuppPayMet, opt => opt.MapFrom(s => s.AcSuppPayMet))
            .ForMember(dest => dest.StockValue, opt => opt.MapFrom(s => s.AcStockValue))
            .ForMember(dest => dest.CurrencyCode, opt => opt.MapFrom(s => s.AcCurrency))
            .ForMember(dest => dest.BillingAddr, opt => opt.MapFrom(s => s.AcPayer))
            .ForMember(dest => dest.DelivAddrs, opt => opt.MapFrom(s => s.AcConsignee))
            .ForMember(dest => dest.IdentList, opt => opt.MapFrom(s => s.AcIdentList))
            .ForMember(dest => dest.SuppCurr, opt => opt.MapFrom(s => s.AcSuppCurr))
            .ForMember(dest => dest.LumpCompen, opt => opt.MapFrom(s => s.AcPermitLumpCompen))
            .ForMember(dest => dest.RotationNumber, opt => opt.MapFrom(s => s.AcRotationNumber))
            .ForMember(dest => dest.Swiftbic, opt => opt.MapFrom(s => !string.IsNullOrEmpty(s.AcSwiftcode) ? s.AcSwiftcode.Trim() : string.Empty))
            .ForMember(dest => dest.BanknationCode, opt => opt.MapFrom(s => !string.IsNullOrEmpty(s.AcBankCode) ? s.AcBankCode.Trim() : string.Empty))
            .ForMember(dest => dest.Ncc, opt => opt.MapFrom(s => !string.IsNullOrEmpty(s.AcNcc) ? s.AcNcc.Trim() : string.Empty))
            .ForMember(dest => dest.DateInvent, opt => opt.MapFrom(s => s.AdDateInvent))
            .ForMember(dest => dest.FgStockManage, opt => opt.MapFrom(s => s.AcStockManage == "R"))
            .ForMember(dest => dest.FgStockInMinus, opt => opt.MapFrom(s => Helpers.BooleanHelper.FlagToBoolean(s.AcStockInMinus)))
            .ForMember(dest => dest.FgWarehouseStockNotInQty, opt => opt.MapFrom(s => Helpers.BooleanHelper.FlagToBoolean(s.AcWarehouseStockNotInQty)))
            .ForMember(dest => dest.WayOfSale, opt => opt.MapFrom(s => !string.IsNullOrEmpty(s.AcWayOfSale) ? s.AcWayOfSale.Trim() : string.Empty))
            .ForMember(dest => dest.Rabate, opt => opt.MapFrom(s => s.AnRebate))
            .ForMember(dest => dest.WayOfSaleSupplier, opt => opt.MapFrom(s => s.AcSuppSaleMet))
            .ForMember(dest => dest.RabateSupplier, opt => opt.MapFrom(s => s.AnSuppDiscount));

        // Contract to entity. Text fields get empty text in place of null before writing back, but
        // Gln and Pin are copied as they are and can stay null. AcRegNo is filled from Id while
        // AcRegno is filled from RegNo; the two names differ only in case, so keep them apart when
        // editing. Nothing is trimmed in this direction, so padding sent by a client is stored as
        // given.
        CreateMap<PaSubject, THeSetSubj>()
            .ForMember(dest => dest.AcRegNo, opt => opt.MapFrom(s => s.Id))
            .ForMember(dest => dest.AcVatno, opt => opt.MapFrom(s => s.VAT ?? string.Empty))
            .ForMember(dest => dest.AcName, opt => opt.MapFrom(s => s.Name ?? string.Empty))
            .ForMember(dest => dest.AcAddress, opt => opt.MapFrom(s => s.Address ?? string.Empty))
            .ForMember(dest => dest.AcZipcode, opt => opt.MapFrom(s => s.ZipCode ?? string.Empty))
            .ForMember(dest => dest.AcCountry, opt => opt.MapFrom(s => s.Country ?? string.Empty))
            .ForMember(dest => dest.AcVatregno, opt => opt.MapFrom(s => s.VATPrefix ?? string.Empty))
            .ForMember(dest => dest.AlIsActive, opt => opt.MapFrom(s => s.IsActive))
            .ForMember(dest => dest.AlIsBuyer, opt => opt.MapFrom(s => s.IsBuyer))
            .ForMember(dest => dest.AlIsSupplier, opt => opt.MapFrom(s => s.IsSupplier))
            .ForMember(dest => dest.AlIsWarehouse, opt => opt.MapFrom(s => s.IsWarehouse))
            .ForMember(dest => dest.AcGln, opt => opt.MapFrom(s => s.Gln))
            .ForMember(dest => dest.AlIsDepartment, opt => opt.MapFrom(s => s.IsDepartment))
            .ForMember(dest => dest.AnRebate, opt => opt.MapFrom(s => s.Rabate))
            .ForMember(dest => dest.AcWayOfSale, opt => opt.MapFrom(s => s.WayOfSale ?? string.Empty))
            .ForMember(dest => dest.AcWayOfSaleSupplier, opt => opt.MapFrom(s => s.WayOfSaleSupplier ?? string.Empty))
            .ForMember(dest => dest.AnSuppDiscount, opt => opt.MapFrom(s => s.RabateSupplier))
            .ForMember(dest => dest.AcRegno, opt => opt.MapFrom(s => s.RegNo ?? string.Empty))
            .ForMember(dest => dest.AcPin, opt => opt.MapFrom(s => s.Pin))
            .ForMember(dest => dest.AcPhone, opt => opt.MapFrom(s => s.Phone ?? string.Empty))
            .ForMember(dest => dest.AcHttppath, opt => opt.MapFrom(s => s.Url ?? string.Empty))
            .ForMember(dest => dest.AcFax, opt => opt.MapFrom(s => s.Fax ?? string.Empty))
            .ForMember(dest => dest.AcPinprefix, opt => opt.MapFrom(s => s.PinPrefix !=null ? s.PinPrefix : string.Empty))
            .ForMember(dest => dest.AcPaymentMethodId, opt => opt.MapFrom(s => s.PaymentMethodId != null? s.PaymentMethodId: string.Empty))
            .ForMember(dest => dest.AcPaymentMethodIdSupplier, opt => opt.MapFrom(s => s.PaymentMethodIdSupplier != null ? s.PaymentMethodIdSupplier : string.Empty));
    }
}
