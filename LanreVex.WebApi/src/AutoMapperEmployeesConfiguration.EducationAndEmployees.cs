/*
 * Defines the AutoMapper rules that move employee education data and core employee data between
 * API contracts and database entity models. The partial method MapEducationAndEmployees registers
 * each map on the profile, and AutoMapper applies the matching map whenever a caller maps one of
 * these type pairs. Education data is stored in two places: a history row (THrPrsnEduc, also read
 * back from the view VHrPrsnEduc) and the education columns of the employee row THrPrsn. Writes
 * into THrPrsn stamp the change time and take the changing user from the mapping context, so
 * callers must pass a "userId" item.
 */
using System;
using AutoMapper;
using LanreVex.WebApi.Helpers;

namespace LanreVex.WebApi
{
    public partial class AutoMapperEmployeesConfiguration : Profile
    {
        /// <summary>
        /// Registers seven maps, most of them in opposite-direction pairs. Inside one chain, a
        /// later ForMember for the same destination member overrides an earlier one, and this
        /// matters in the THrPrsn to EmployeeEducation map. In the maps toward entities, many
        /// string fields are coalesced with ?? "" so a null contract field is stored as an empty
        /// string. Fields mapped without ?? keep null.
        /// </summary>
        partial void MapEducationAndEmployees()
        {
            // Maps the contract to a history row. Five strings (ProfEduc, Performer, Occup, CodeP,
            // CodeSrv) fall back to "", so a contract with CodeP = null stores "" in AcCodeP.
            // SchoolEducation, ProfQual, Note and FinishedSchool pass null through unchanged.
            // Unlike the other maps here, this one uses neither IgnoreAllNonExisting nor
            // MemberList.None, so AutoMapper's default destination member checking applies. A
            // column added to THrPrsnEduc with no matching contract member and no explicit rule is
            // reported as unmapped when the configuration is validated.
            CreateMap<Contracts.EmployeeEducation, WebApiDomain.Models.THrPrsnEduc>()
                .ForMember(p => p.AcSchoolEducation, opt => opt.MapFrom(p => p.SchoolEducation))
                .ForMember(p => p.AcProfEduc, opt => opt.MapFrom(p => p.ProfEduc ?? ""))
                .ForMember(p => p.AcProfQual, opt => opt.MapFrom(p => p.ProfQual))
                .ForMember(p => p.AdDateFinished, opt => opt.MapFrom(p => p.DateFinished))
                .ForMember(p => p.AcPerformer, opt => opt.MapFrom(p => p.Performer ?? ""))
                .ForMember(p => p.AcNote, opt => opt.MapFrom(p => p.Note))
                .ForMember(p => p.AcOccup, opt => opt.MapFrom(p => p.Occup ?? ""))
                .ForMember(p => p.AcCodeP, opt => opt.MapFrom(p => p.CodeP ?? ""))
                .ForMember(p => p.AcCodeSrv, opt => opt.MapFrom(p => p.CodeSrv ?? ""))
                .ForMember(p => p.AnQid, opt => opt.MapFrom(p => p.Qid))
                .ForMember(p => p.AcWorker, opt => opt.MapFrom(s => s.Worker))
                .ForMember(p => p.AnId, opt => opt.MapFrom(s => s.Id))
                .ForMember(p => p.AcFinishedSchool, opt => opt.MapFrom(s => s.FinishedSchool));

            // The history row back to the contract (EditEducationsHistory): the columns the map
            // above writes.
            CreateMap<WebApiDomain.Models.THrPrsnEduc, Contracts.EmployeeEducation>()
                .ForMember(p => p.SchoolEducation, opt => opt.MapFrom(p => p.AcSchoolEducation))
                .ForMember(p => p.ProfEduc, opt => opt.MapFrom(p => p.AcProfEduc))
                .ForMember(p => p.ProfQual, opt => opt.MapFrom(p => p.AcProfQual))
                .ForMember(p => p.DateFinished, opt => opt.MapFrom(p => p.AdDateFinished))
                .ForMember(p => p.Performer, opt => opt.MapFrom(p => p.AcPerformer))
                .ForMember(p => p.Note, opt => opt.MapFrom(p => p.AcNote))
                .ForMember(p => p.Occup, opt => opt.MapFrom(p => p.AcOccup))
                .ForMember(p => p.CodeP, opt => opt.MapFrom(p => p.AcCodeP))
                .ForMember(p => p.CodeSrv, opt => opt.MapFrom(p => p.AcCodeSrv))
                .ForMember(p => p.Qid, opt => opt.MapFrom(p => p.AnQid))
                .ForMember(p => p.Worker, opt => opt.MapFrom(p => p.AcWorker))
                .ForMember(p => p.Id, opt => opt.MapFrom(p => p.AnId))
                .ForMember(p => p.FinishedSchool, opt => opt.MapFrom(p => p.AcFinishedSchool))
                .IgnoreAllNonExisting();

            // The education history view (projected): it carries only these columns.
            CreateMap<WebApiDomain.Models.VHrPrsnEduc, Contracts.EmployeeEducation>()
                .ForMember(p => p.ProfEduc, opt => opt.MapFrom(p => p.AcProfEduc))
                .ForMember(p => p.Qid, opt => opt.MapFrom(p => p.AnQid))
                .ForMember(p => p.Worker, opt => opt.MapFrom(p => p.AcWorker))
                .ForMember(p => p.Id, opt => opt.MapFrom(p => p.AnId))
                .IgnoreAllNonExisting();

            // Reads the education columns from the employee row. Occup, ProfEduc, CodeP and
            // CodeSrv each get two rules, and the later ones win. These fields therefore carry the
            // AcName of the related lookup row (SetOccupNavigation and the others) rather than the
            // raw column value. SchoolEducation keeps the column value, while SchoolEducationName
            // gets the lookup name. Because these are MapFrom expressions, AutoMapper null-checks
            // the member chain, so a missing navigation yields null instead of throwing.
            // ProfQualiLvlCode comes from the lookup's AcCode, while the next map writes it
            // straight into AcProfQualiLvlCode.
            CreateMap<WebApiDomain.Models.THrPrsn, Contracts.EmployeeEducation>()
                .ForMember(p => p.Occup, opt => opt.MapFrom(p => p.AcOccup))
                .ForMember(p => p.FinishedSchool, opt => opt.MapFrom(p => p.AcFinishedSchool))
                .ForMember(p => p.TreineeYr, opt => opt.MapFrom(p => p.AnTreineeYr))
                .ForMember(p => p.Unemployed, opt => opt.MapFrom(p => BooleanHelper.FlagToBoolean(p.AcUnemployed)))
                .ForMember(p => p.CodeSrv, opt => opt.MapFrom(p => p.AcCodeSrv))
                .ForMember(p => p.SchoolEducation, opt => opt.MapFrom(p => p.AcSchoolEducation))
                .ForMember(p => p.ProfEduc, opt => opt.MapFrom(p => p.AcProfEduc))
                .ForMember(p => p.ProfQual, opt => opt.MapFrom(p => p.AcProfQual))
                .ForMember(p => p.CodeP, opt => opt.MapFrom(p => p.AcCodeP))
                .ForMember(p => p.Worker, opt => opt.MapFrom(p => p.AcWorker))
                .ForMember(p => p.Occup, opt => opt.MapFrom(p => p.SetOccupNavigation.AcName))
                .ForMember(p => p.SchoolEducationName, opt => opt.MapFrom(p => p.SetSchoolClassNavigation.AcName))
                .ForMember(p => p.ProfEduc, opt => opt.MapFrom(p => p.SetProfEducNavigation.AcName))
                .ForMember(p => p.CodeP, opt => opt.MapFrom(p => p.SetKlasiusPNavigation.AcName))
                .ForMember(p => p.CodeSrv, opt => opt.MapFrom(p => p.SetKlasiusSrvNavigation.AcName))
                .ForMember(p => p.ProfQualiLvlCode, opt => opt.MapFrom(p => p.SetProfQualiLvlNavigation.AcCode))
                .ForMember(p => p.ProfQualiLvlName, opt => opt.MapFrom(p => p.SetProfQualiLvlNavigation.AcName))
                .IgnoreAllNonExisting();


            // Writes contract education fields onto an employee row. MemberList.None turns off
            // unmapped-member checking for this pair, so the many other THrPrsn columns need no
            // rules here. Most strings fall back to "", but SchoolEducation, Worker and TreineeYr
            // are copied as they are. AdTimeChg takes DateTime.Now, the server's local clock at
            // the moment of mapping, not a value from the request. AnUserChg is read from
            // context.Items["userId"], so the caller must supply that item in the mapping options
            // on every call. Without it the lookup fails rather than leaving the column empty.
            CreateMap<Contracts.EmployeeEducation, WebApiDomain.Models.THrPrsn>(MemberList.None)
                .ForMember(p => p.AcFinishedSchool, opt => opt.MapFrom(p => p.FinishedSchool ?? ""))
                .ForMember(p => p.AnTreineeYr, opt => opt.MapFrom(p => p.TreineeYr))
                .ForMember(p => p.AcUnemployed, opt => opt.MapFrom(p => BooleanHelper.BooleanToFlag(p.Unemployed)))
                .ForMember(p => p.AcCodeSrv, opt => opt.MapFrom(p => p.CodeSrv ?? ""))
                .ForMember(p => p.AcSchoolEducation, opt => opt.MapFrom(p => p.SchoolEducation))
                .ForMember(p => p.AcProfEduc, opt => opt.MapFrom(p => p.ProfEduc ?? ""))
                .ForMember(p => p.AcProfQual, opt => opt.MapFrom(p => p.ProfQual ?? ""))
                .ForMember(p => p.AcProfQualiLvlCode, opt => opt.MapFrom(p => p.ProfQualiLvlCode ?? ""))
                .ForMember(p => p.AcCodeP, opt => opt.MapFrom(p => p.CodeP ?? ""))
                .ForMember(p => p.AcWorker, opt => opt.MapFrom(p => p.Worker))
                .ForMember(p => p.AcOccup, opt => opt.MapFrom(p => p.Occup ?? ""))
                .ForMember(p => p.AdTimeChg, opt => opt.MapFrom(p => DateTime.Now))
                .ForMember(p => p.AnUserChg, opt => opt.MapFrom((p, e, destMember, context) => context.Items["userId"]));

            // Projects an employee row onto the v2 Employee contract. Several column names differ
            // from the contract names: Address comes from AcStreet, Gender from AcSex, BirthPlace
            // from AcBirthPost, TaxIdPrefix from AcVatcodePrefix and Id from AnQid. Active,
            // IsCompanyVehicle and SingleParent are converted from stored flags with
            // FlagToBoolean. A null AcEmploymentType becomes an empty string, but the following
            // map writes EmploymentType back without a fallback, so a null from the contract stays
            // null. Members marked Ignore, such as FullName, Avatar, Residences and FamilyMembers,
            // keep their default values after this map.
            CreateMap<WebApiDomain.Models.THrPrsn, Contracts.v2.Employee>()
                .ForMember(d => d.Worker, opt => opt.MapFrom(s => s.AcWorker))
                .ForMember(d => d.Name, opt => opt.MapFrom(s => s.AcName))
                .ForMember(d => d.Surname, opt => opt.MapFrom(s => s.AcSurname))
                .ForMember(d => d.BirthSurname, opt => opt.MapFrom(s => s.AcBirthSurname))
                .ForMember(d => d.Post, opt => opt.MapFrom(s => s.AcPost))
                .ForMember(d => d.Address, opt => opt.MapFrom(s => s.AcStreet))
                .ForMember(d => d.Country, opt => opt.MapFrom(s => s.AcCountry))
                .ForMember(d => d.RegNo, opt => opt.MapFrom(s => s.AcRegNo))
                .ForMember(d => d.TaxId, opt => opt.MapFrom(s => s.AcTaxId))
                .ForMember(d => d.TaxIdPrefix, opt => opt.MapFrom(s => s.AcVatcodePrefix))
                .ForMember(d => d.IdentificationNumber, opt => opt.MapFrom(s => s.AcUcn))
                .ForMember(d => d.EmploymentType, opt => opt.MapFrom(s => s.AcEmploymentType ?? string.Empty))
                .ForMember(d => d.MiddleName, opt => opt.MapFrom(s => s.AcMiddleName))
                .ForMember(d => d.Prefix, opt => opt.MapFrom(s => s.AcPrefix))
                .ForMember(d => d.Suffix, opt => opt.Ignore())
                .ForMember(d => d.Town, opt => opt.MapFrom(s => s.AcCity))
                .ForMember(d => d.Citizenship, opt => opt.MapFrom(s => s.AcCitizenship))
                .ForMember(d => d.CountryCitizenship, opt => opt.MapFrom(s => s.AcCountryCitizenship))
                .ForMember(d => d.Gender, opt => opt.MapFrom(s => s.AcSex))
                .ForMember(d => d.Department, opt => opt.MapFrom(s => s.AcDept))
                .ForMember(d => d.Job, opt => opt.MapFrom(s => s.AcJob))
                .ForMember(d => d.JobDescription, opt => opt.Ignore())
                .ForMember(d => d.BirthPlace, opt => opt.MapFrom(s => s.AcBirthPost))
                .ForMember(d => d.BirthCountry, opt => opt.MapFrom(s => s.AcCountryBirth))
                .ForMember(d => d.Birth, opt => opt.MapFrom(s => s.AdDateBirth))
                .ForMember(d => d.Enter, opt => opt.MapFrom(s => s.AdDateEnter))
                .ForMember(d => d.Exit, opt => opt.MapFrom(s => s.AdDateExit))
                .ForMember(d => d.Email, opt => opt.MapFrom(s => s.AcEmail))
                .ForMember(d => d.Status, opt => opt.MapFrom(s => s.AcStatus))
                .ForMember(d => d.Active, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcActive)))
                .ForMember(d => d.VehicleRegistrationNumber, opt => opt.MapFrom(s => s.AcCarRegNo))
                .ForMember(d => d.IsCompanyVehicle, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcCompanyCar)))
                .ForMember(d => d.IsRentedVehicle, opt => opt.Ignore())
                .ForMember(d => d.IsPrivateVehicle, opt => opt.Ignore())
                .ForMember(d => d.JobId, opt => opt.Ignore())
                .ForMember(d => d.BirthCity, opt => opt.MapFrom(s => s.AcCityBirth))
                .ForMember(d => d.PostFullName, opt => opt.Ignore())
                .ForMember(d => d.ProfilePhoto, opt => opt.Ignore())
                .ForMember(d => d.Avatar, opt => opt.Ignore())
                .ForMember(d => d.Localization, opt => opt.MapFrom(s => s.AcLocalization))
                .ForMember(d => d.FullName, opt => opt.Ignore())
                .ForMember(d => d.Id, opt => opt.MapFrom(s => s.AnQid))
                .IgnoreAllNonExisting()
                .ForMember(d => d.HolidayLoc, opt => opt.MapFrom(s => s.AcHolidayLoc))
                .ForMember(d => d.Religion, opt => opt.MapFrom(s => s.AcReligion))
                .ForMember(d => d.SubjectContact, opt => opt.Ignore())
                .ForMember(d => d.Zzzsnumber, opt => opt.MapFrom(s => s.AcZzzsnumber))
                .ForMember(d => d.SingleParent, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcSingleParent)))
                .ForMember(d => d.MaritalStatus, opt => opt.MapFrom(s => s.AcMaritalStatus))
                .ForMember(d => d.MaritalDate, opt => opt.MapFrom(s => s.AdMaritalDate))
                .ForMember(d => d.Note, opt => opt.MapFrom(s => s.AcNote))
                .ForMember(d => d.Residences, opt => opt.Ignore())
                .ForMember(d => d.ContactAddresses, opt => opt.Ignore())
                .ForMember(d => d.FamilyMembers, opt => opt.Ignore())
                .ForMember(d => d.EmploymentStatuses, opt => opt.Ignore())
                ;

            // Back onto a new employee row (EmployeeV2Controller.Create): the columns the map above
            // reads, the flags through BooleanToFlag.
            CreateMap<Contracts.v2.Employee, WebApiDomain.Models.THrPrsn>(MemberList.None)
                .ForMember(d => d.AcWorker, opt => opt.MapFrom(s => s.Worker))
                .ForMember(d => d.AcName, opt => opt.MapFrom(s => s.Name))
                .ForMember(d => d.AcSurname, opt => opt.MapFrom(s => s.Surname))
                .ForMember(d => d.AcBirthSurname, opt => opt.MapFrom(s => s.BirthSurname))
                .ForMember(d => d.AcPost, opt => opt.MapFrom(s => s.Post))
                .ForMember(d => d.AcStreet, opt => opt.MapFrom(s => s.Address))
                .ForMember(d => d.AcCountry, opt => opt.MapFrom(s => s.Country))
                .ForMember(d => d.AcRegNo, opt => opt.MapFrom(s => s.RegNo))
                .ForMember(d => d.AcTaxId, opt => opt.MapFrom(s => s.TaxId))
                .ForMember(d => d.AcVatcodePrefix, opt => opt.MapFrom(s => s.TaxIdPrefix))
                .ForMember(d => d.AcUcn, opt => opt.MapFrom(s => s.IdentificationNumber))
                .ForMember(d => d.AcEmploymentType, opt => opt.MapFrom(s => s.EmploymentType))
                .ForMember(d => d.AcMiddleName, opt => opt.MapFrom(s => s.MiddleName))
                .ForMember(d => d.AcPrefix, opt => opt.MapFrom(s => s.Prefix))
                .ForMember(d => d.AcCity, opt => opt.MapFrom(s => s.Town))
                .ForMember(d => d.AcCitizenship, opt => opt.MapFrom(s => s.Citizenship))
                .ForMember(d => d.AcCountryCitizenship, opt => opt.MapFrom(s => s.CountryCitizenship))
                .ForMember(d => d.AcSex, opt => opt.MapFrom(s => s.Gender))
                .ForMember(d => d.AcDept, opt => opt.MapFrom(s => s.Department))
                .ForMember(d => d.AcJob, opt => opt.MapFrom(s => s.Job))
                .ForMember(d => d.AcBirthPost, opt => opt.MapFrom(s => s.BirthPlace))
                .ForMember(d => d.AcCountryBirth, opt => opt.MapFrom(s => s.BirthCountry))
                .ForMember(d => d.AdDateBirth, opt => opt.MapFrom(s => s.Birth))
                .ForMember(d => d.AdDateEnter, opt => opt.MapFrom(s => s.Enter))
                .ForMember(d => d.AdDateExit, opt => opt.MapFrom(s => s.Exit))
                .ForMember(d => d.AcEmail, opt => opt.MapFrom(s => s.Email))
                .ForMember(d => d.AcStatus, opt => opt.MapFrom(s => s.Status))
                .ForMember(d => d.AcActive, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.Active)))
                .ForMember(d => d.AcCarRegNo, opt => opt.MapFrom(s => s.VehicleRegistrationNumber))
                .ForMember(d => d.AcCompanyCar, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.IsCompanyVehicle)))
                .ForMember(d => d.AcCityBirth, opt => opt.MapFrom(s => s.BirthCity))
                .ForMember(d => d.AcLocalization, opt => opt.MapFrom(s => s.Localization))
                .ForMember(d => d.AnQid, opt => opt.MapFrom(s => s.Id))
                .ForMember(d => d.AcHolidayLoc, opt => opt.MapFrom(s => s.HolidayLoc))
                .ForMember(d => d.AcReligion, opt => opt.MapFrom(s => s.Religion))
                .ForMember(d => d.AcZzzsnumber, opt => opt.MapFrom(s => s.Zzzsnumber))
                .ForMember(d => d.AcSingleParent, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.SingleParent)))
                .ForMember(d => d.AcMaritalStatus, opt => opt.MapFrom(s => s.MaritalStatus))
                .ForMember(d => d.AdMaritalDate, opt => opt.MapFrom(s => s.MaritalDate))
                .ForMember(d => d.AcNote, opt => opt.MapFrom(s => s.Note));

        }
    }
}
