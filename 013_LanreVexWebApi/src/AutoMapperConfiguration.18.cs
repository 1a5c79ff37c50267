using AutoMapper;
using DocumentFormat.OpenXml.Office2013.Word;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.ModelsData;
using LanreVex.WebApiDomain.Models;
using SubjectMapper = LanreVex.WebApiDomain.Models.THeSetSubj;

namespace LanreVex.WebApi
{
    /// <summary>
    /// AutoMapper profile for converting business-partner records between the ERP form and the
    /// public contract form.
    /// </summary>
    public partial class AutoMapperConfiguration : Profile
    {


        /// <summary>
        /// Both directions are registered here, so changing a field's rule on one side may need the
        /// matching change on the other.
        /// </summary>
        private void Maps18()
        {
            // Database-to-contract map. Stock management is true only when the stored flag is
            // exactly "R"; any other value, including null, gives false. SWIFT, bank code and NCC
            // come out trimmed, and null or empty values become an empty string. The post name is
            // empty when AcPostNavigation is null, which with Entity Framework Core is the case
            // whenever the query did not load that navigation, so callers that need the name must
            // include it.
            CreateMap<SubjectMapper, Subject>()
           .ForMember(opt => opt.AcStatement, s => s.MapFrom(s => s.AcStatement))
           .ForMember(opt => opt.AcPayer, s => s.MapFrom(s => s.AcPayer))
           .ForMember(opt => opt.AcPhone, s => s.MapFrom(s => s.AcPhone.Trim()))
           .ForMember(opt => opt.AcHttppath, s => s.MapFrom(s => s.AcHttppath.Trim()))
           .ForMember(opt => opt.AcFax, s => s.MapFrom(s => s.AcFax.Trim()))
           .ForMember(opt => opt.AcSuppStatement, s => s.MapFrom(s => s.AcSuppStatement))
           .ForMember(opt => opt.AcSuppPayMet, s => s.MapFrom(s => s.AcSuppPayMet))
           .ForMember(opt => opt.AcPostName, s => s.MapFrom(s => s.AcPostNavigation != null ? s.AcPostNavigation.AcName : string.Empty))
           .ForMember(opt => opt.AcPriceRate, s => s.MapFrom(s => s.AcPriceRate))
           .ForMember(opt => opt.AcStockManage, s => s.MapFrom(s => s.AcStockManage == "R"))
           .ForMember(opt => opt.AcStockInMinus, s => s.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcStockInMinus)))
           .ForMember(opt => opt.AcWarehouseStockNotInQty, s => s.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcWarehouseStockNotInQty)))
           .ForMember(opt => opt.AcStockValue, s => s.MapFrom(s => s.AcStockValue))
           .ForMember(opt => opt.AcCurrency, s => s.MapFrom(s => s.AcCurrency))
           .ForMember(opt => opt.AcConsignee, s => s.MapFrom(s => s.AcConsignee))
           .ForMember(opt => opt.AcIdentList, s => s.MapFrom(s => s.AcIdentList))
           .ForMember(opt => opt.AcSuppCurr, s => s.MapFrom(s => s.AcSuppCurr))
           .ForMember(opt => opt.AcPermitLumpCompen, s => s.MapFrom(s => s.AcPermitLumpCompen))
           .ForMember(opt => opt.AcRotationNumber, s => s.MapFrom(s => s.AcRotationNumber))
           .ForMember(opt => opt.AcSwiftcode, s => s.MapFrom(s => !string.IsNullOrEmpty(s.AcSwiftcode) ? s.AcSwiftcode.Trim() : string.Empty))
           .ForMember(opt => opt.AcBankCode, s => s.MapFrom(s => !string.IsNullOrEmpty(s.AcBankCode) ? s.AcBankCode.Trim() : string.Empty))
           .ForMember(opt => opt.AcNcc, s => s.MapFrom(s => !string.IsNullOrEmpty(s.AcNcc) ? s.AcNcc.Trim() : string.Empty))
            .ForMember(opt => opt.AdDateInvent, s => s.MapFrom(s => s.AdDateInvent))
            ;
            // Contract-to-database map, the reverse direction. Most text fields fall back to an
            // empty string when the contract value is null, so the stored record never gets null
            // for them. Gln and Pin have no fallback and pass null through unchanged. StockManage
            // writes "R" only for true; false and null both write "0". That "R" pairs with the
            // test in the map above, so a record that had any other non-"R" value is written back
            // as "0" after a round trip.
            CreateMap<Subject, SubjectMapper>()
            .ForMember(opt => opt.AcSubject, s => s.MapFrom(s => s.Id))
            .ForMember(opt => opt.AcVat, s => s.MapFrom(s => s.VAT ?? string.Empty))
            .ForMember(opt => opt.AcName, s => s.MapFrom(s => s.Name ?? string.Empty))
            .ForMember(opt => opt.AcStreet, s => s.MapFrom(s => s.Address ?? string.Empty))
            .ForMember(opt => opt.AcPostNumb, s => s.MapFrom(s => s.ZipCode ?? string.Empty))
            .ForMember(opt => opt.AcTown, s => s.MapFrom(s => s.Country ?? string.Empty))
            .ForMember(opt => opt.AcCode, s => s.MapFrom(s => s.VATPrefix ?? string.Empty))
            .ForMember(opt => opt.IsActive, s => s.MapFrom(s => s.IsActive))
            .ForMember(opt => opt.IsBuyer, s => s.MapFrom(s => s.IsBuyer))
            .ForMember(opt => opt.IsSupplier, s => s.MapFrom(s => s.IsSupplier))
            .ForMember(opt => opt.IsWarehouse, s => s.MapFrom(s => s.IsWarehouse))
            .ForMember(opt => opt.AcIln, s => s.MapFrom(s => s.Gln))
            .ForMember(opt => opt.IsDepartment, s => s.MapFrom(s => s.IsDepartment))
            .ForMember(opt => opt.IsBank, s => s.MapFrom(s => s.IsBank))
            .ForMember(opt => opt.IsInstitution, s => s.MapFrom(s => s.IsMunicipality))
            .ForMember(opt => opt.IsEmployer, s => s.MapFrom(s => s.IsInstitution))
            .ForMember(opt => opt.IsEmployee, s => s.MapFrom(s => s.IsEmployee))
            .ForMember(opt => opt.AfDiscountP, s => s.MapFrom(s => s.Rabate))
            .ForMember(opt => opt.AcWayOfSale, s => s.MapFrom(s => s.WayOfSale ?? string.Empty))
            .ForMember(opt => opt.AcWayOfSaleSupplier, s => s.MapFrom(s => s.WayOfSaleSupplier ?? string.Empty))
            .ForMember(opt => opt.AfDiscountPsupp, s => s.MapFrom(s => s.RabateSupplier))
            .ForMember(opt => opt.AcRegNo, s => s.MapFrom(s => s.RegNo ?? string.Empty))
            .ForMember(opt => opt.AcPin, s => s.MapFrom(s => s.Pin))
            .ForMember(opt => opt.AcTel, s => s.MapFrom(s => s.Phone ?? string.Empty))
            .ForMember(opt => opt.AcHttppath, s => s.MapFrom(s => s.Url ?? string.Empty))
            .ForMember(opt => opt.AcFax, s => s.MapFrom(s => s.Fax ?? string.Empty))
            .ForMember(opt => opt.AcPinPrefix, s => s.MapFrom(s => s.PinPrefix != null ? s.PinPrefix : string.Empty))
            .ForMember(opt => opt.AcPayPaym, s => s.MapFrom(s => s.PaymentMethodId != null ? s.PaymentMethodId : string.Empty))
            .ForMember(opt => opt.AcSuppPayMet, s => s.MapFrom(s => s.PaymentMethodIdSupplier != null ? s.PaymentMethodIdSupplier : string.Empty))
            .ForMember(opt => opt.AcStockManage, s => s.MapFrom(s => s.StockManage == true ? "R" : "0"))
            ;
            ;
        }
    }
}
