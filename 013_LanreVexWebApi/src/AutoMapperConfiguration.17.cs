using AutoMapper;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi
{
    /// <summary>
    /// AutoMapper profile mapping both the partner view and the partner table onto the same Subject
    /// contract. Members not configured in a map fall back to AutoMapper's name matching.
    /// </summary>
    public partial class AutoMapperConfiguration : Profile
    {
        /// <summary>
        /// Registers both maps once, when the profile is loaded.
        /// </summary>
        private void Maps17()
        {

            // Code is configured twice here; AutoMapper keeps the last ForMember for a member, so
            // Code comes from AcCode and the AcSubject line has no effect. Moving or removing
            // either line changes which column feeds Code. Text columns behind a null-or-empty
            // check become string.Empty rather than null, and are trimmed otherwise. PincodePrefix
            // alone tests for whitespace, so an all-blank prefix also yields string.Empty.
            // PayMethodName is empty when the navigation is not loaded or its name is empty. Any
            // member not listed here is filled by AutoMapper's name matching.
            CreateMap<THeSetSubj, Subject>()
                .ForMember(opt => opt.Code, s => s.MapFrom(s => s.AcSubject))
                .ForMember(opt => opt.Name, s => s.MapFrom(s => !string.IsNullOrEmpty(s.AcName2) ? s.AcName2.Trim() : string.Empty))
                .ForMember(opt => opt.Address, s => s.MapFrom(s => !string.IsNullOrEmpty(s.AcAddress) ? s.AcAddress.Trim() : string.Empty))
                .ForMember(opt => opt.Post, s => s.MapFrom(s => !string.IsNullOrEmpty(s.AcPost) ? s.AcPost.Trim() : string.Empty))
                .ForMember(opt => opt.PayMethod, s => s.MapFrom(s => !string.IsNullOrEmpty(s.AcPayMethod) ? s.AcPayMethod.Trim() : string.Empty))
                .ForMember(opt => opt.Country, s => s.MapFrom(s => s.AcCountry))
                .ForMember(opt => opt.PayMethodName, s => s.MapFrom(s => s.AcPayMethodNavigation != null && !string.IsNullOrEmpty(s.AcPayMethodNavigation.AcName) ? s.AcPayMethodNavigation.AcName.Trim() : string.Empty))
                .ForMember(opt => opt.DaysForPayment, s => s.MapFrom(s => s.AnDaysForPayment))
                .ForMember(opt => opt.Code, s => s.MapFrom(s => s.AcCode))
                .ForMember(opt => opt.VatcodePrefix, s => s.MapFrom(s => s.AcVatcodePrefix))
                .ForMember(opt => opt.Pin, s => s.MapFrom(s => !string.IsNullOrEmpty(s.AcPin) ? s.AcPin.Trim() : string.Empty))
                .ForMember(opt => opt.PincodePrefix, s => s.MapFrom(s => !string.IsNullOrWhiteSpace(s.AcPincodePrefix) ? s.AcPincodePrefix.Trim() : string.Empty))
                .ForMember(opt => opt.Active, s => s.MapFrom(s => s.AcActive))
                .ForMember(opt => opt.Buyer, s => s.MapFrom(s => s.AcBuyer))
                .ForMember(opt => opt.Supplier, s => s.MapFrom(s => s.AcSupplier))
                .ForMember(opt => opt.Warehouse, s => s.MapFrom(s => s.AcWarehouse))
                .ForMember(opt => opt.Gln, s => s.MapFrom(s => s.AcGln))
                .ForMember(opt => opt.Dept, s => s.MapFrom(s => s.AcDept))
                .ForMember(opt => opt.Bank, s => s.MapFrom(s => s.AcBank))
                .ForMember(opt => opt.Municipality, s => s.MapFrom(s => s.AcMunicipality))
                .ForMember(opt => opt.Institution, s => s.MapFrom(s => s.AcInstitution))
                .ForMember(opt => opt.Worker, s => s.MapFrom(s => s.AcWorker))
                .ForMember(opt => opt.RegNo, s => s.MapFrom(s => s.AcRegNo.Trim()))
                .ForMember(opt => opt.WayOfSale, s => s.MapFrom(s => !string.IsNullOrEmpty(s.AcWayOfSale) ? s.AcWayOfSale.Trim() : string.Empty))
                .ForMember(opt => opt.Rebate, s => s.MapFrom(s => s.AnRebate))
                .ForMember(opt => opt.SuppSaleMet, s => s.MapFrom(s => s.AcSuppSaleMet))
                .ForMember(opt => opt.SuppDiscount, s => s.MapFrom(s => s.AnSuppDiscount));
        }
    }
}
