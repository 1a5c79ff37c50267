using AutoMapper;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi
{
    public partial class AutoMapperEmployeesConfiguration : Profile
    {
        /// <summary>
        /// Registers the two employee mappings: database HR view rows to the v2 Employee contract,
        /// and a submitted Employee back to a THeSetSubj business-partner record. Both run through
        /// the same AutoMapper profile, so a member left unconfigured here falls back to
        /// AutoMapper's same-name matching.
        /// </summary>
        partial void MapAuthorizedEmployees()
        {
            // Employee v2
            CreateMap<VHrPrsnAutho, Employee>()
                .ForMember(opt => opt.EmploymentType, opt => opt.MapFrom(s => s.AcEmploymentType))
                .ForMember(opt => opt.Department, opt => opt.MapFrom(s => s.AcDept))
                .ForMember(opt => opt.Job, opt => opt.MapFrom(s => s.AcJob))
                .ForMember(opt => opt.Birth, opt => opt.MapFrom(s => s.AdDateBirth))
                .ForMember(opt => opt.Enter, opt => opt.MapFrom(s => s.AdDateEnter))
                .ForMember(opt => opt.Exit,  opt => opt.MapFrom(s => s.AdDateExit))
                .ForMember(opt => opt.Active, opt => opt.MapFrom(s => s.AcActive.FlagToBoolean()))
                .ForMember(opt => opt.Country, opt => opt.MapFrom(s => s.AcCountryCitizenship))
                .ForMember(opt => opt.BirthPlace, opt => opt.MapFrom(s => s.AcBirthPost))
                .ForMember(opt => opt.BirthCountry, opt => opt.MapFrom(s => s.AcCountryBirth))
                .ForMember(opt => opt.VehicleRegistrationNumber, opt => opt.MapFrom(s => s.AcCarRegNo))
                .ForMember(opt => opt.IsCompanyVehicle, opt => opt.MapFrom(s => s.AcCompanyCar.FlagToBoolean()))
                .ForMember(opt => opt.IsRentedVehicle, opt => opt.MapFrom(s => s.AcIsRented.FlagToBoolean()))
                .ForMember(opt => opt.IsPrivateVehicle, opt => opt.MapFrom(s => s.AcPrivatCar.FlagToBoolean()))
                .ForMember(opt => opt.Gender, opt => opt.MapFrom(s => s.AcSex))
                .ForMember(opt => opt.Citizenship, opt => opt.MapFrom(s => s.AcCountryCitizenship))
                .ForMember(opt => opt.Email, opt => opt.MapFrom(s => s.AcEmail))
                .ForMember(opt => opt.ProfilePhoto, opt => opt.MapFrom(s => ImageHelper.GetOptimalSizeImage(s.AcIcon)))
                .ForMember(opt => opt.Avatar, opt => opt.MapFrom(s => ImageHelper.GetWorkerLetterAvatar(s.AcWorker, s.AcName, s.AcSurname)))
                .ForMember(opt => opt.Localization, opt => opt.MapFrom(s => s.AcLocalization))
                .ForMember(opt => opt.Name, opt => opt.MapFrom(s => s.AcSurname + " " + s.AcName))
                .ForMember(opt => opt.Id, opt => opt.MapFrom(s => s.AnQId))
                .ForMember(opt => opt.HolidayLoc, opt => opt.MapFrom(s => s.AcHolidayLoc))
                .ForMember(opt => opt.Religion, opt => opt.MapFrom(s => s.AcReligion))
                .ForMember(opt => opt.CostDrv, opt => opt.MapFrom(s => s.AcCostDrv))
                .ForMember(opt => opt.Zzzsnumber, opt => opt.MapFrom(s => s.AcZZZSNumber))
                .ForMember(opt => opt.SingleParent, opt => opt.MapFrom(s => s.AcSingleParent.FlagToBoolean()))
                .ForMember(opt => opt.MaritalStatus, opt => opt.MapFrom(s => s.AcMaritalStatus))
                .ForMember(opt => opt.MaritalDate, opt => opt.MapFrom(s => s.AdMaritalDate))
                .ForMember(opt => opt.Prefix, opt => opt.MapFrom(s => s.AcPrefix))
                .ForMember(opt => opt.Suffix, opt => opt.MapFrom(s => s.AcSufix))
                .ForMember(opt => opt.Note, opt => opt.MapFrom(s => s.AcNoteN))
                .ForMember(opt => opt.Worker, AcWorkerMap)
                .ForMember(opt => opt.Surname, SurnameMap)
                .ForMember(opt => opt.MiddleName, MiddleNameMap)
                .ForMember(opt => opt.BirthSurname, AcBirthSurnameMap)
                .ForMember(opt => opt.Post, AcPostAMap)
                .ForMember(opt => opt.Address, StreetMap)
                .ForMember(opt => opt.RegNo, RegNoAMap)
                .ForMember(opt => opt.TaxId, TaxIdMap)
                .ForMember(opt => opt.TaxIdPrefix, VATCodeMap)
                .ForMember(opt => opt.IdentificationNumber, UCNMap)
                .ForMember(opt => opt.CountryCitizenship, opt => opt.MapFrom(s => s.AcCountryCitizenship))
                .IgnoreAllNonExisting();

            // The record is written only in the columns listed: optional inputs fall back to
            // string.Empty through ??. Active goes back through BooleanToFlag, pairing with
            // FlagToBoolean in the read map. Name is written to AcName as it stands, so a null
            // name stays null here. On the read side Name is built as surname, a space, then given
            // name, so "Novak" and "Ana" become "Novak Ana", and a null part leaves only the space
            // on that side. The avatar fields come from two image helpers: ProfilePhoto from the
            // stored icon through GetOptimalSizeImage, and Avatar from the worker code
            // and both name parts through GetWorkerLetterAvatar.
            CreateMap<Employee, THeSetSubj>(MemberList.None) // Employee v2
                .ForMember(opt => opt.AcSubject, opt => opt.MapFrom(s => s.Worker))
                .ForMember(opt => opt.AcCode, opt => opt.MapFrom(s => s.TaxId ?? string.Empty))
                .ForMember(opt => opt.AcName, opt => opt.MapFrom(s => s.Name))
                .ForMember(opt => opt.AcAddress, opt => opt.MapFrom(s => s.Address ?? string.Empty))
                .ForMember(opt => opt.AcPost, opt => opt.MapFrom(s => s.Post ?? string.Empty))
                .ForMember(opt => opt.AcCountry, opt => opt.MapFrom(s => s.Country ?? string.Empty))
                .ForMember(opt => opt.AcVatcodePrefix, opt => opt.MapFrom(s => s.TaxIdPrefix ?? string.Empty))
                .ForMember(opt => opt.AcActive, opt => opt.MapFrom(s => s.Active.BooleanToFlag()));
        }
    }
}
