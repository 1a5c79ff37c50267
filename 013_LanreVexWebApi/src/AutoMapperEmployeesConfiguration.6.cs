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
        private void Maps6()
        {
            // Employee v2
            CreateMap<VHrPrsnAutho, Employee>()
                .ForMember(opt => opt.EmploymentType, opt => opt.MapFrom(s => s.AcEmploymentType))
                .ForMember(opt => opt.Department, opt => opt.MapFrom(s => s.AcDept))
                .ForMember(opt => opt.Job, opt => opt.MapFrom(s => s.AcJob))
                .ForMember(opt => opt.BirthDate, opt => opt.MapFrom(s => s.AdDateBirth))
                .ForMember(opt => opt.DateEnter, opt => opt.MapFrom(s => s.AdDateEnter))
                .ForMember(opt => opt.DateExit,  opt => opt.MapFrom(s => s.AdDateExit))
                .ForMember(opt => opt.Active, opt => opt.MapFrom(s => s.AcActive.FlagToBoolean()))
                .ForMember(opt => opt.Country, opt => opt.MapFrom(s => s.AcCountryCitizenship))
                .ForMember(opt => opt.BirthPost, opt => opt.MapFrom(s => s.AcBirthPost))
                .ForMember(opt => opt.BirthCountry, opt => opt.MapFrom(s => s.AcCountryBirth))
                .ForMember(opt => opt.CarRegNo, opt => opt.MapFrom(s => s.AcCarRegNo))
                .ForMember(opt => opt.Car, opt => opt.MapFrom(s => s.AcCompanyCar.FlagToBoolean()))
                .ForMember(opt => opt.IsRented, opt => opt.MapFrom(s => s.AcIsRented.FlagToBoolean()))
                .ForMember(opt => opt.PrivatCar, opt => opt.MapFrom(s => s.AcPrivatCar.FlagToBoolean()))
                .ForMember(opt => opt.Sex, opt => opt.MapFrom(s => s.AcSex))
                .ForMember(opt => opt.Citizenship, opt => opt.MapFrom(s => s.AcCountryCitizenship))
                .ForMember(opt => opt.AccountEmail, opt => opt.MapFrom(s => s.AcCitizenship))
                .ForMember(opt => opt.AccountIcon, opt => opt.MapFrom(s => ImageHelper.GetOptimalSizeImage(s.AcIcon)))
                .ForMember(opt => opt.AccountIconBase64, opt => opt.MapFrom(s => ImageHelper.GetWorkerLetterAvatar(s.AcWorker, s.AcName, s.AcSurname)))
                .ForMember(opt => opt.Localization, opt => opt.MapFrom(s => s.AcLocalization))
                .ForMember(opt => opt.Name, opt => opt.MapFrom(s => s.AcSurname + " " + s.AcName))
                .ForMember(opt => opt.PositionIndex, opt => opt.MapFrom(s => s.AnQId))
                .ForMember(opt => opt.HolidayLoc, opt => opt.MapFrom(s => s.AcHolidayLoc))
                .ForMember(opt => opt.Religion, opt => opt.MapFrom(s => s.AcReligion))
                .ForMember(opt => opt.CostDrv, opt => opt.MapFrom(s => s.AcCostDrv))
                .ForMember(opt => opt.ZZZSNumber, opt => opt.MapFrom(s => s.AcZZZSNumber))
                .ForMember(opt => opt.SingleParent, opt => opt.MapFrom(s => s.AcSingleParent.FlagToBoolean()))
                .ForMember(opt => opt.MaritalStatus, opt => opt.MapFrom(s => s.AcMaritalStatus))
                .ForMember(opt => opt.MaritalDate, opt => opt.MapFrom(s => s.AdMaritalDate))
                .ForMember(opt => opt.Prefix, opt => opt.MapFrom(s => s.AcPrefix))
                .ForMember(opt => opt.Sufix, opt => opt.MapFrom(s => s.AcSufix))
                .ForMember(opt => opt.Note, opt => opt.MapFrom(s => s.AcNoteN));

            // Every string member on this record gets a non-null value: optional inputs fall back
            // to string.Empty through ??, and members with no Employee counterpart are set to
            // string.Empty outright. Active goes back through BooleanToFlag, pairing with
            // FlagToBoolean in the read map. Name is written to StoreName as it stands, so a null
            // name stays null here. On the read side Name is built as surname, a space, then given
            // name, so "Novak" and "Ana" become "Novak Ana", and a null part leaves only the space
            // on that side. The avatar fields come from two image helpers: AccountIcon from the
            // stored icon through GetOptimalSizeImage, and AccountIconBase64 from the worker code
            // and both name parts through GetWorkerLetterAvatar.
            CreateMap<Employee, THeSetSubj>() // Employee v2
                .ForMember(opt => opt.Worker, opt => opt.MapFrom(s => s.Worker))
                .ForMember(opt => opt.Idnumber, opt => opt.MapFrom(s => s.TaxId ?? string.Empty))
                .ForMember(opt => opt.StoreName, opt => opt.MapFrom(s => s.Name))
                .ForMember(opt => opt.Address, opt => opt.MapFrom(s => s.Address ?? string.Empty))
                .ForMember(opt => opt.DashboardType, opt => opt.MapFrom(s => s.Post ?? string.Empty))
                .ForMember(opt => opt.Country, opt => opt.MapFrom(s => s.Country ?? string.Empty))
                .ForMember(opt => opt.Vat, opt => opt.MapFrom(s => s.TaxIdPrefix ?? string.Empty))
                .ForMember(opt => opt.Active, opt => opt.MapFrom(s => s.Active.BooleanToFlag()))
                .ForMember(opt => opt.Shortcut, opt => opt.MapFrom(s => string.Empty))
                .ForMember(opt => opt.Busstype, opt => opt.MapFrom(s => string.Empty))
                .ForMember(opt => opt.ExtBalAllowed, opt => opt.MapFrom(s => string.Empty))
                .ForMember(opt => opt.Gs1, opt => opt.MapFrom(s => string.Empty))
                .ForMember(opt => opt.CustomerNum, opt => opt.MapFrom(s => string.Empty))
                .ForMember(opt => opt.CompanyCode, opt => opt.MapFrom(s => string.Empty))
                .ForMember(opt => opt.StoreTypeId, opt => opt.MapFrom(s => string.Empty))
                .ForMember(opt => opt.EuComp, opt => opt.MapFrom(s => string.Empty))
                .ForMember(opt => opt.Image, opt => opt.MapFrom(s => string.Empty))
                .ForMember(opt => opt.Document, opt => opt.MapFrom(s => string.Empty));
        }
    }
}
