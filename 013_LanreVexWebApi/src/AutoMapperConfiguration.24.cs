using AutoMapper;
using LanreVex.WebApi.Company;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Personal;
using LanreVex.WebApi.Filing;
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
        private void Maps24()
        {
            #region osobní údaje

            #region zaměstnanec

            // Maps both ways between the stored record and the client model. Name is built as
            // surname, a space, then first name, so "Novak" and "Jan" give "Novak Jan".
            // HasCompanyCar depends on whether the AcCarRegNoNavigation entity is present, not on
            // AcCarRegNo. A record with a plate whose navigation was not loaded by the query
            // therefore maps to false. In the reverse direction AutoMapper can only invert simple
            // member paths. Computed members such as Name, Icon, LetterAvatar and HasCompanyCar
            // are not written back. The explicit rule after ReverseMap turns SingleParent back
            // into its stored flag form through BooleanHelper.BooleanToFlag, so it stays symmetric
            // with FlagToBoolean on read. The PrivatCar and CompanyCar flags have no such rule.
            CreateMap<THrPrsn, PaEmployee>()
                .ForMember(dest => dest.FirstName, opt => opt.MapFrom(s => s.AcName))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(s => s.AcSurname + " " + s.AcName))
                .ForMember(dest => dest.LastName, opt => opt.MapFrom(s => s.AcSurname))
                .ForMember(dest => dest.MiddleName, opt => opt.MapFrom(s => s.AcMiddleName))
                .ForMember(dest => dest.Sex, opt => opt.MapFrom(s => s.AcSex))
                .ForMember(dest => dest.Prefix, opt => opt.MapFrom(s => s.AcPrefix))
                .ForMember(dest => dest.Suffix, opt => opt.MapFrom(s => s.AcSufix))
                .ForMember(dest => dest.MaritalStatus, opt => opt.MapFrom(s => s.AcMaritalStatus))
                .ForMember(dest => dest.MaritalDate, opt => opt.MapFrom(s => s.AdMaritalDate))
                .ForMember(dest => dest.Citizenship, opt => opt.MapFrom(s => s.AcCitizenship))
                .ForMember(dest => dest.CountryCitizenship, opt => opt.MapFrom(s => s.AcCountryCitizenship))
                .ForMember(dest => dest.Icon, opt => opt.MapFrom(s => ImageHelper.GetOptimalSizeImage(s.AcIcon)))
                .ForMember(dest => dest.LetterAvatar, opt => opt.MapFrom(s => ImageHelper.GetWorkerLetterAvatar(s.AcWorker, s.AcName, s.AcSurname)))
                .ForMember(dest => dest.QR, opt => opt.MapFrom(s => s.AnQid))
                .ForMember(dest => dest.Religion, opt => opt.MapFrom(s => s.AcReligion))
                .ForMember(dest => dest.Locale, opt => opt.MapFrom(s => s.AcLocalization))
                .ForMember(dest => dest.HolidayLocal, opt => opt.MapFrom(s => s.AcHolidayLoc))
                .ForMember(dest => dest.Zzzsnumber, opt => opt.MapFrom(s => s.AcZzzsnumber))
                .ForMember(dest => dest.PrivatCar, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcPrivatCar)))
                .ForMember(dest => dest.CompanyCar, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcCompanyCar)))
                .ForMember(dest => dest.HasCompanyCar, opt => opt.MapFrom(s => (s.AcCarRegNoNavigation != null)))
                .ForMember(dest => dest.LicencePlate, opt => opt.MapFrom(s => s.AcCarRegNo))
                .ForMember(dest => dest.BirthSurname, opt => opt.MapFrom(s => s.AcBirthPost))
                .ForMember(dest => dest.SingleParent, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcSingleParent)))
                .ReverseMap()
                .ForMember(dest => dest.AcSingleParent, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.SingleParent)));
            #endregion
            #endregion
            // One-way map from the authorised personnel view, so no save path goes through it.
            // Unlike the record map, Citizenship here takes AcCountryCitizenship rather than
            // AcCitizenship, and Name is not composed. Members not listed are left to AutoMapper's
            // same-name matching. The car and rental flags are converted to booleans with the same
            // helper as the record map, so both sources present them to clients alike.
            CreateMap<VHrPrsnAutho, PaEmployee>()
                .ForMember(dest => dest.Code, opt => opt.MapFrom(s => s.AcWorker))
                .ForMember(dest => dest.FirstName, opt => opt.MapFrom(s => s.AcName))
                .ForMember(dest => dest.LastName, opt => opt.MapFrom(s => s.AcSurname))
                .ForMember(dest => dest.MiddleName, opt => opt.MapFrom(s => s.AcMiddleName))
                .ForMember(dest => dest.BirthSurname, opt => opt.MapFrom(s => s.AcBirthSurname))
                .ForMember(dest => dest.Position, opt => opt.MapFrom(s => s.AcPost))
                .ForMember(dest => dest.Street, opt => opt.MapFrom(s => s.AcStreet))
                .ForMember(dest => dest.RegNo, opt => opt.MapFrom(s => s.AcRegNo))
                .ForMember(dest => dest.TaxID, opt => opt.MapFrom(s => s.AcTaxId))
                .ForMember(dest => dest.VATCode, opt => opt.MapFrom(s => s.AcVATCodePrefix))
                .ForMember(dest => dest.UCN, opt => opt.MapFrom(s => s.AcUCN))
                .ForMember(dest => dest.EmploymentType, opt => opt.MapFrom(s => s.AcEmploymentType))
                .ForMember(dest => dest.Department, opt => opt.MapFrom(s => s.AcDept))
                .ForMember(dest => dest.Job, opt => opt.MapFrom(s => s.AcJob))
                .ForMember(dest => dest.Birth, opt => opt.MapFrom(s => s.AdDateBirth))
                .ForMember(dest => dest.Enter, opt => opt.MapFrom(s => s.AdDateEnter))
                .ForMember(dest => dest.Exit, opt => opt.MapFrom(s => s.AdDateExit))
                .ForMember(dest => dest.Active, opt => opt.MapFrom(s => s.AcActive))
                .ForMember(dest => dest.Citizenship, opt => opt.MapFrom(s => s.AcCountryCitizenship))
                .ForMember(dest => dest.BirthPost, opt => opt.MapFrom(s => s.AcBirthPost))
                .ForMember(dest => dest.BirthCountry, opt => opt.MapFrom(s => s.AcCountryBirth))
                .ForMember(dest => dest.CarRegNo, opt => opt.MapFrom(s => s.AcCarRegNo))
                .ForMember(dest => dest.CompanyCar, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcCompanyCar)))
                .ForMember(dest => dest.IsRented, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsRented)))
                .ForMember(dest => dest.PrivatCar, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcPrivatCar)))
                .ForMember(dest => dest.Sex, opt => opt.MapFrom(s => s.AcSex))
                .ForMember(dest => dest.AnId, opt => opt.MapFrom(s => s.AnQId))
                .ForMember(dest => dest.Holiday_loc, opt => opt.MapFrom(s => s.AcHolidayLoc))
                .ForMember(dest => dest.Religion_no, opt => opt.MapFrom(s => s.AcReligion))
                .ForMember(dest => dest.Cost_driver, opt => opt.MapFrom(s => s.AcCostDrv))
                .ForMember(dest => dest.Zzzs_number, opt => opt.MapFrom(s => s.AcZZZSNumber))
                .ForMember(dest => dest.SingleParent, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcSingleParent)))
                .ForMember(dest => dest.MaritalStatus_no, opt => opt.MapFrom(s => s.AcMaritalStatus))
                .ForMember(dest => dest.MaritalStatus_dtm, opt => opt.MapFrom(s => s.AdMaritalDate))
                .ForMember(dest => dest.Prefix, opt => opt.MapFrom(s => s.AcPrefix))
                .ForMember(dest => dest.Sufix, opt => opt.MapFrom(s => s.AcSufix))
                .ForMember(dest => dest.CountryCitizenship_no, opt => opt.MapFrom(s => s.AcCountryCitizenship))
                .ForMember(dest => dest.Citizenship_no, opt => opt.MapFrom(s => s.AcCitizenship))
                .ForMember(dest => dest.Icon, opt => opt.MapFrom(s => ImageHelper.GetOptimalSizeImage(s.AcIcon)))
                .ForMember(dest => dest.WorkerAvatar, opt => opt.MapFrom(s => ImageHelper.GetWorkerLetterAvatar(s.AcWorker, s.AcName, s.AcSurname)))
                .ForMember(dest => dest.Localization, opt => opt.MapFrom(s => s.AcLocalization))
                .ForMember(dest => dest.Display, opt => opt.MapFrom(s => s.AcSurname + " " + s.AcName))
                .ReverseMap();
        }
    }
}
