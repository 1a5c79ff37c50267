using AutoMapper;

using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi;

public partial class AutoMapperConfiguration : Profile
{
    /// <summary>
    /// Two mappings into PaEmployee, one from each HR view (the first stands in MapEmployees). Only
    /// the first is reversible, so a PaEmployee can be written back to VHrPrsnAutho but never to
    /// VHrPrsnTrvlAutho.
    /// </summary>
    partial void MapTravelAuthorizedEmployees()
    {

        // Unlike the first map, this one lists Worker, Name, Surname and other basic fields
        // explicitly. FullName and Avatar are built the same way here, so a change to either
        // formula must be made in both maps. FullName joins surname first: surname "Novak" and name
        // "Ana" give "Novak Ana". With a null part, C# string concatenation treats it as empty,
        // leaving a leading or trailing space.
        CreateMap<VHrPrsnTrvlAutho, PaEmployee>()
            .ForMember(dest => dest.Worker, opt => opt.MapFrom(s => s.AcWorker))
            .ForMember(dest => dest.Name, opt => opt.MapFrom(s => s.AcName))
            .ForMember(dest => dest.Surname, opt => opt.MapFrom(s => s.AcSurname))
            .ForMember(dest => dest.Post, opt => opt.MapFrom(s => s.AcPost))
            .ForMember(dest => dest.Address, opt => opt.MapFrom(s => s.AcStreet))
            .ForMember(dest => dest.RegNo, opt => opt.MapFrom(s => s.AcRegNo))
            .ForMember(dest => dest.TaxId, opt => opt.MapFrom(s => s.AcTaxId))
            .ForMember(dest => dest.TaxIdPrefix, opt => opt.MapFrom(s => s.AcVatcodePrefix))
            .ForMember(dest => dest.IdentificationNumber, opt => opt.MapFrom(s => s.AcUcn))
            .ForMember(dest => dest.EmploymentType, opt => opt.MapFrom(s => s.AcEmploymentType))
            .ForMember(dest => dest.Department, opt => opt.MapFrom(s => s.AcDept))
            .ForMember(dest => dest.Job, opt => opt.MapFrom(s => s.AcJob))
            .ForMember(dest => dest.Birth, opt => opt.MapFrom(s => s.AdDateBirth))
            .ForMember(dest => dest.Enter, opt => opt.MapFrom(s => s.AdDateEnter))
            .ForMember(dest => dest.Exit, opt => opt.MapFrom(s => s.AdDateExit))
            .ForMember(dest => dest.Active, opt => opt.MapFrom(s => s.AcActive))
            .ForMember(dest => dest.CountryCitizenship, opt => opt.MapFrom(s => s.AcCountryCitizenship))
            .ForMember(dest => dest.BirthPlace, opt => opt.MapFrom(s => s.AcBirthPost))
            .ForMember(dest => dest.BirthCountry, opt => opt.MapFrom(s => s.AcCountryBirth))
            .ForMember(dest => dest.VehicleRegistrationNumber, opt => opt.MapFrom(s => s.AcCarRegNo))
            .ForMember(dest => dest.IsCompanyVehicle, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcCompanyCar)))
            .ForMember(dest => dest.Gender, opt => opt.MapFrom(s => s.AcSex))
            .ForMember(dest => dest.Citizenship, opt => opt.MapFrom(s => s.AcCitizenship))
            .ForMember(dest => dest.ProfilePhoto, opt => opt.MapFrom(s => ImageHelper.GetOptimalSizeImage(s.AcIcon)))
            .ForMember(dest => dest.Avatar, opt => opt.MapFrom(s => ImageHelper.GetWorkerLetterAvatar(s.AcWorker, s.AcName, s.AcSurname)))
            .ForMember(dest => dest.Localization, opt => opt.MapFrom(s => s.AcLocalization))
            .ForMember(dest => dest.FullName, opt => opt.MapFrom(s => s.AcSurname + " " + s.AcName))
            .ForMember(p => p.Id, opt => opt.MapFrom(s => s.AnQid))
            .IgnoreAllNonExisting()
            .ForAllMembers(opt => opt.Condition((s, d, m) => (m != null)));
    }
}
