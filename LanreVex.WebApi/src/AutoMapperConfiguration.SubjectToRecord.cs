using AutoMapper;
using DocumentFormat.OpenXml.Office2013.Word;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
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
        /// The contract-to-database direction; the other one stands in MapSubjectFromRecord, so
        /// changing a field's rule on one side may need the matching change on the other.
        /// </summary>
        partial void MapSubjectToRecord()
        {
            // Contract-to-database map, the reverse direction. Most text fields fall back to an
            // empty string when the contract value is null, so the stored record never gets null
            // for them. Gln and Pin have no fallback and pass null through unchanged. StockManage
            // writes "R" only for true; false and null both write "0".
            CreateMap<Subject, SubjectMapper>(MemberList.None)
            .ForMember(opt => opt.AcSubject, s => s.MapFrom(s => s.Id))
            .ForMember(opt => opt.AcVat, s => s.MapFrom(s => s.VAT ?? string.Empty))
            .ForMember(opt => opt.AcName, s => s.MapFrom(s => s.Name ?? string.Empty))
            .ForMember(opt => opt.AcStreet, s => s.MapFrom(s => s.Address ?? string.Empty))
            .ForMember(opt => opt.AcPostNumb, s => s.MapFrom(s => s.ZipCode ?? string.Empty))
            .ForMember(opt => opt.AcTown, s => s.MapFrom(s => s.Town ?? string.Empty))
            .ForMember(opt => opt.AcCode, s => s.MapFrom(s => s.VATPrefix ?? string.Empty))
            .ForMember(opt => opt.AcActive, s => s.MapFrom(s => s.IsActive))
            .ForMember(opt => opt.AcBuyer, s => s.MapFrom(s => s.IsBuyer))
            .ForMember(opt => opt.AcSupplier, s => s.MapFrom(s => s.IsSupplier))
            .ForMember(opt => opt.AcWarehouse, s => s.MapFrom(s => s.IsWarehouse))
            .ForMember(opt => opt.AcIln, s => s.MapFrom(s => s.Gln))
            .ForMember(opt => opt.AcDept, s => s.MapFrom(s => s.IsDepartment))
            .ForMember(opt => opt.AcBank, s => s.MapFrom(s => s.IsBank))
            .ForMember(opt => opt.AcMunicipality, s => s.MapFrom(s => s.IsMunicipality))
            .ForMember(opt => opt.AcInstitution, s => s.MapFrom(s => s.IsInstitution))
            .ForMember(opt => opt.AcWorker, s => s.MapFrom(s => s.IsEmployee))
            .ForMember(opt => opt.AnRebate, s => s.MapFrom(s => s.Rabate))
            .ForMember(opt => opt.AcWayOfSale, s => s.MapFrom(s => s.WayOfSale ?? string.Empty))
            .ForMember(opt => opt.AcWayOfSaleSupplier, s => s.MapFrom(s => s.WayOfSaleSupplier ?? string.Empty))
            .ForMember(opt => opt.AnSuppDiscount, s => s.MapFrom(s => s.RabateSupplier))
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
