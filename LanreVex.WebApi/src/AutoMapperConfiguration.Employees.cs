using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi
{
    /// <summary>
    /// Třída pro mapování modelů
    /// </summary>
    public partial class AutoMapperConfiguration : Profile
    {

        /// <summary>
        /// Konstruktor třídy pro mapování modelů
        /// </summary>
        partial void MapEmployees()
        {
            #region osobní údaje

            #region zaměstnanec

            // Maps both ways between the stored record and the client model. FullName is built as
            // surname, a space, then first name, so "Novak" and "Jan" give "Novak Jan". In the
            // reverse direction AutoMapper can only invert simple member paths. Computed members
            // such as FullName, ProfilePhoto and Avatar are not written back. The explicit rule after ReverseMap turns SingleParent back
            // into its stored flag form through BooleanHelper.BooleanToFlag, so it stays symmetric
            // with FlagToBoolean on read. The IsPersonalVehicle and IsCompanyVehicle flags have no such rule.
            CreateMap<THrPrsn, PaEmployee>()
                .ForMember(dest => dest.Name, opt => opt.MapFrom(s => s.AcName))
                .ForMember(dest => dest.FullName, opt => opt.MapFrom(s => s.AcSurname + " " + s.AcName))
                .ForMember(dest => dest.Surname, opt => opt.MapFrom(s => s.AcSurname))
                .ForMember(dest => dest.MiddleName, opt => opt.MapFrom(s => s.AcMiddleName))
                .ForMember(dest => dest.Gender, opt => opt.MapFrom(s => s.AcSex))
                .ForMember(dest => dest.Prefix, opt => opt.MapFrom(s => s.AcPrefix))
                .ForMember(dest => dest.Suffix, opt => opt.MapFrom(s => s.AcSufix))
                .ForMember(dest => dest.MaritalStatus, opt => opt.MapFrom(s => s.AcMaritalStatus))
                .ForMember(dest => dest.MaritalDate, opt => opt.MapFrom(s => s.AdMaritalDate))
                .ForMember(dest => dest.Citizenship, opt => opt.MapFrom(s => s.AcCitizenship))
                .ForMember(dest => dest.CountryCitizenship, opt => opt.MapFrom(s => s.AcCountryCitizenship))
                .ForMember(dest => dest.ProfilePhoto, opt => opt.MapFrom(s => ImageHelper.GetOptimalSizeImage(s.AcIcon)))
                .ForMember(dest => dest.Avatar, opt => opt.MapFrom(s => ImageHelper.GetWorkerLetterAvatar(s.AcWorker, s.AcName, s.AcSurname)))
                .ForMember(dest => dest.Id, opt => opt.MapFrom(s => s.AnQid))
                .ForMember(dest => dest.Religion, opt => opt.MapFrom(s => s.AcReligion))
                .ForMember(dest => dest.Localization, opt => opt.MapFrom(s => s.AcLocalization))
                .ForMember(dest => dest.HolidayLoc, opt => opt.MapFrom(s => s.AcHolidayLoc))
                .ForMember(dest => dest.Zzzsnumber, opt => opt.MapFrom(s => s.AcZzzsnumber))
                .ForMember(dest => dest.IsPersonalVehicle, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcPrivatCar)))
                .ForMember(dest => dest.IsCompanyVehicle, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcCompanyCar)))
                .ForMember(dest => dest.VehicleRegistrationNumber, opt => opt.MapFrom(s => s.AcCarRegNo))
                .ForMember(dest => dest.BirthSurname, opt => opt.MapFrom(s => s.AcBirthSurname))
                .ForMember(dest => dest.SingleParent, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcSingleParent)))
                .ForMember(dest => dest.Worker, opt => opt.MapFrom(s => s.AcWorker))
                .ForMember(dest => dest.Post, opt => opt.MapFrom(s => s.AcPost))
                .ForMember(dest => dest.Town, opt => opt.MapFrom(s => s.AcCity))
                .ForMember(dest => dest.Address, opt => opt.MapFrom(s => s.AcStreet))
                .ForMember(dest => dest.Country, opt => opt.MapFrom(s => s.AcCountry))
                .ForMember(dest => dest.RegNo, opt => opt.MapFrom(s => s.AcRegNo))
                .ForMember(dest => dest.TaxId, opt => opt.MapFrom(s => s.AcTaxId))
                .ForMember(dest => dest.TaxIdPrefix, opt => opt.MapFrom(s => s.AcVatcodePrefix))
                .ForMember(dest => dest.IdentificationNumber, opt => opt.MapFrom(s => s.AcUcn))
                .ForMember(dest => dest.EmploymentType, opt => opt.MapFrom(s => s.AcEmploymentType))
                .ForMember(dest => dest.Department, opt => opt.MapFrom(s => s.AcDept))
                .ForMember(dest => dest.Job, opt => opt.MapFrom(s => s.AcJob))
                .ForMember(dest => dest.JobDescription, opt => opt.Ignore())
                .ForMember(dest => dest.BirthPlace, opt => opt.MapFrom(s => s.AcBirthPost))
                .ForMember(dest => dest.BirthCountry, opt => opt.MapFrom(s => s.AcCountryBirth))
                .ForMember(dest => dest.Birth, opt => opt.MapFrom(s => s.AdDateBirth))
                .ForMember(dest => dest.Enter, opt => opt.MapFrom(s => s.AdDateEnter))
                .ForMember(dest => dest.Exit, opt => opt.MapFrom(s => s.AdDateExit))
                .ForMember(dest => dest.Email, opt => opt.MapFrom(s => s.AcEmail))
                .ForMember(dest => dest.Status, opt => opt.MapFrom(s => s.AcStatus))
                .ForMember(dest => dest.Active, opt => opt.MapFrom(s => s.AcActive))
                .ForMember(dest => dest.IsRentedVehicle, opt => opt.Ignore())
                .ForMember(dest => dest.JobId, opt => opt.Ignore())
                .ForMember(dest => dest.BirthCity, opt => opt.MapFrom(s => s.AcCityBirth))
                .IgnoreAllNonExisting()
                .ReverseMap()
                .ForMember(dest => dest.AcSingleParent, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.SingleParent)));
            #endregion
            #endregion
            // The daily plan's worker list (projected): the icon goes out as the record map above
            // gives the profile photo, and as the work registration's worker lists give it.
            CreateMap<THrPrsn, WorkersListResponse>()
                .ForMember(dest => dest.Worker, opt => opt.MapFrom(s => s.AcWorker))
                .ForMember(dest => dest.RegNo, opt => opt.MapFrom(s => s.AcRegNo))
                .ForMember(dest => dest.Icon, opt => opt.MapFrom(s => ImageHelper.GetOptimalSizeImage(s.AcIcon)))
                .IgnoreAllNonExisting();
            // Map from the authorised personnel view; no save path goes through it.
            // Unlike the record map, Citizenship here takes AcCountryCitizenship rather than
            // AcCitizenship, and Name is the first name only. Members not listed are left to AutoMapper's
            // same-name matching. The car and rental flags are converted to booleans with the same
            // helper as the record map, so both sources present them to clients alike.
            CreateMap<VHrPrsnAutho, PaEmployee>()
                .ForMember(dest => dest.Worker, opt => opt.MapFrom(s => s.AcWorker))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(s => s.AcName))
                .ForMember(dest => dest.Surname, opt => opt.MapFrom(s => s.AcSurname))
                .ForMember(dest => dest.MiddleName, opt => opt.MapFrom(s => s.AcMiddleName))
                .ForMember(dest => dest.BirthSurname, opt => opt.MapFrom(s => s.AcBirthSurname))
                .ForMember(dest => dest.Post, opt => opt.MapFrom(s => s.AcPost))
                .ForMember(dest => dest.Address, opt => opt.MapFrom(s => s.AcStreet))
                .ForMember(dest => dest.RegNo, opt => opt.MapFrom(s => s.AcRegNo))
                .ForMember(dest => dest.TaxId, opt => opt.MapFrom(s => s.AcTaxId))
                .ForMember(dest => dest.TaxIdPrefix, opt => opt.MapFrom(s => s.AcVATCodePrefix))
                .ForMember(dest => dest.IdentificationNumber, opt => opt.MapFrom(s => s.AcUCN))
                .ForMember(dest => dest.EmploymentType, opt => opt.MapFrom(s => s.AcEmploymentType))
                .ForMember(dest => dest.Department, opt => opt.MapFrom(s => s.AcDept))
                .ForMember(dest => dest.Job, opt => opt.MapFrom(s => s.AcJob))
                .ForMember(dest => dest.Birth, opt => opt.MapFrom(s => s.AdDateBirth))
                .ForMember(dest => dest.Enter, opt => opt.MapFrom(s => s.AdDateEnter))
                .ForMember(dest => dest.Exit, opt => opt.MapFrom(s => s.AdDateExit))
                .ForMember(dest => dest.Active, opt => opt.MapFrom(s => s.AcActive))
                .ForMember(dest => dest.Citizenship, opt => opt.MapFrom(s => s.AcCountryCitizenship))
                .ForMember(dest => dest.BirthPlace, opt => opt.MapFrom(s => s.AcBirthPost))
                .ForMember(dest => dest.BirthCountry, opt => opt.MapFrom(s => s.AcCountryBirth))
                .ForMember(dest => dest.VehicleRegistrationNumber, opt => opt.MapFrom(s => s.AcCarRegNo))
                .ForMember(dest => dest.IsCompanyVehicle, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcCompanyCar)))
                .ForMember(dest => dest.IsRentedVehicle, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsRented)))
                .ForMember(dest => dest.IsPersonalVehicle, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcPrivatCar)))
                .ForMember(dest => dest.Gender, opt => opt.MapFrom(s => s.AcSex))
                .ForMember(dest => dest.Id, opt => opt.MapFrom(s => s.AnQId))
                .ForMember(dest => dest.HolidayLoc, opt => opt.MapFrom(s => s.AcHolidayLoc))
                .ForMember(dest => dest.Religion, opt => opt.MapFrom(s => s.AcReligion))
                .ForMember(dest => dest.CostDrv, opt => opt.MapFrom(s => s.AcCostDrv))
                .ForMember(dest => dest.Zzzsnumber, opt => opt.MapFrom(s => s.AcZZZSNumber))
                .ForMember(dest => dest.SingleParent, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcSingleParent)))
                .ForMember(dest => dest.MaritalStatus, opt => opt.MapFrom(s => s.AcMaritalStatus))
                .ForMember(dest => dest.MaritalDate, opt => opt.MapFrom(s => s.AdMaritalDate))
                .ForMember(dest => dest.Prefix, opt => opt.MapFrom(s => s.AcPrefix))
                .ForMember(dest => dest.Suffix, opt => opt.MapFrom(s => s.AcSufix))
                .ForMember(dest => dest.CountryCitizenship, opt => opt.MapFrom(s => s.AcCountryCitizenship))
                .ForMember(dest => dest.ProfilePhoto, opt => opt.MapFrom(s => ImageHelper.GetOptimalSizeImage(s.AcIcon)))
                .ForMember(dest => dest.Avatar, opt => opt.MapFrom(s => ImageHelper.GetWorkerLetterAvatar(s.AcWorker, s.AcName, s.AcSurname)))
                .ForMember(dest => dest.Localization, opt => opt.MapFrom(s => s.AcLocalization))
                .ForMember(dest => dest.FullName, opt => opt.MapFrom(s => s.AcSurname + " " + s.AcName))
                .ForMember(dest => dest.Town, opt => opt.Ignore())
                .ForMember(dest => dest.Country, opt => opt.Ignore())
                .ForMember(dest => dest.JobDescription, opt => opt.Ignore())
                .ForMember(dest => dest.Email, opt => opt.MapFrom(s => s.AcEmail))
                .IgnoreAllNonExisting()
                .ReverseMap()
                .ForMember(dest => dest.AcSingleParent, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.SingleParent)));
        }
    }
}
