using System;
using AutoMapper;
using LanreVex.WebApi.Helpers;

namespace LanreVex.WebApi
{
    /// <summary>
    /// Maps employee education and personal data between HR database rows and web service
    /// contracts.
    /// </summary>
    public partial class AutoMapperEmployeesConfiguration : Profile
    {
        private void Maps4()
        {
            // Only the text codes are blanked when null. SchoolEducation, ProfQual, Note,
            // DateFinished and Qid keep null as given.
            CreateMap<Contracts.EmployeeEducation, WebApiDomain.Models.THrPrsnEduc>()
                .ForMember(p => p.SchoolEducation, opt => opt.MapFrom(p => p.SchoolEducation))
                .ForMember(p => p.ProfEduc, opt => opt.MapFrom(p => p.ProfEduc ?? ""))
                .ForMember(p => p.ProfQual, opt => opt.MapFrom(p => p.ProfQual))
                .ForMember(p => p.DateFinished, opt => opt.MapFrom(p => p.DateFinished))
                .ForMember(p => p.Performer, opt => opt.MapFrom(p => p.Performer ?? ""))
                .ForMember(p => p.Note, opt => opt.MapFrom(p => p.Note))
                .ForMember(p => p.Occup, opt => opt.MapFrom(p => p.Occup ?? ""))
                .ForMember(p => p.CodeP, opt => opt.MapFrom(p => p.CodeP ?? ""))
                .ForMember(p => p.CodeSrv, opt => opt.MapFrom(p => p.CodeSrv ?? ""))
                .ForMember(p => p.Qid, opt => opt.MapFrom(p => p.Qid));

            // Occup, ProfEduc, CodeP and CodeSrv are each mapped twice here. In AutoMapper the
            // later ForMember for a member replaces the earlier one, so the navigation names win
            // over the raw codes. If a navigation is not loaded, the expression yields null rather
            // than throwing, so the query must include these navigations.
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
                .ForMember(p => p.SchoolClass, opt => opt.MapFrom(p => p.SetSchoolClassNavigation.AcName))
                .ForMember(p => p.ProfEduc, opt => opt.MapFrom(p => p.SetProfEducNavigation.AcName))
                .ForMember(p => p.CodeP, opt => opt.MapFrom(p => p.SetKlasiusPNavigation.AcName))
                .ForMember(p => p.CodeSrv, opt => opt.MapFrom(p => p.SetKlasiusSrvNavigation.AcName))
                .ForMember(p => p.ProfQualiLvlCode, opt => opt.MapFrom(p => p.SetProfQualiLvlNavigation.AcCode))
                .ForMember(p => p.ProfQualiLvl, opt => opt.MapFrom(p => p.SetProfQualiLvlNavigation.AcName));


            // The caller must supply context.Items["userId"] through the Map options. Mapping
            // without it fails, because Items has no such entry.
            CreateMap<Contracts.EmployeeEducation, WebApiDomain.Models.THrPrsn>()
                .ForMember(p => p.AcFinishedSchool, opt => opt.MapFrom(p => p.FinishedSchool ?? ""))
                .ForMember(p => p.AnTreineeYr, opt => opt.MapFrom(p => p.TreineeYr))
                .ForMember(p => p.AcUnemployed, opt => opt.MapFrom(p => BooleanHelper.BooleanToFlag(p.Unemployed)))
                .ForMember(p => p.AcCodeSrv, opt => opt.MapFrom(p => p.CodeSrv ?? ""))
                .ForMember(p => p.AcSchoolEducation, opt => opt.MapFrom(p => p.SchoolEducation))
                .ForMember(p => p.AcProfEduc, opt => opt.MapFrom(p => p.ProfEduc ?? ""))
                .ForMember(p => p.AcProfQual, opt => opt.MapFrom(p => p.ProfQual ?? ""))
                .ForMember(p => p.AcProfQualiLvl, opt => opt.MapFrom(p => p.ProfQualiLvlCode ?? ""))
                .ForMember(p => p.AcCodeP, opt => opt.MapFrom(p => p.CodeP ?? ""))
                .ForMember(p => p.AcWorker, opt => opt.MapFrom(p => p.Worker))
                .ForMember(p => p.AcOccup, opt => opt.MapFrom(p => p.Occup ?? ""))
                .ForMember(p => p.AdTimeChg, opt => opt.MapFrom(p => DateTime.Now))
                .ForMember(p => p.AnUserChg, opt => opt.MapFrom((p, e, destMember, context) => context.Items["userId"]));

            // Only EmploymentType is turned from null into empty. Every other field is copied as
            // is and may be null.
            CreateMap<WebApiDomain.Models.THrPrsn, Contracts.v2.Employee>()
                .ForMember(d => d.Worker, opt => opt.MapFrom(s => s.AcWorker))
                .ForMember(d => d.OName, opt => opt.MapFrom(s => s.AcName))
                .ForMember(d => d.OSurName, opt => opt.MapFrom(s => s.AcSurname))
                .ForMember(d => d.OBirthSurName, opt => opt.MapFrom(s => s.AcBirthSurname))
                .ForMember(d => d.Post, opt => opt.MapFrom(s => s.AcPost))
                .ForMember(d => d.Street, opt => opt.MapFrom(s => s.AcStreet))
                .ForMember(d => d.CountryCode, opt => opt.MapFrom(s => s.AcCountry))
                .ForMember(d => d.RegistrationNumber, opt => opt.MapFrom(s => s.AcRegNo))
                .ForMember(d => d.TaxIdNumber, opt => opt.MapFrom(s => s.AcTaxId))
                .ForMember(d => d.VatCodePrefix, opt => opt.MapFrom(s => s.AcVatcodePrefix))
                .ForMember(d => d.Ucn, opt => opt.MapFrom(s => s.AcUcn))
                .ForMember(d => d.EmploymentType, opt => opt.MapFrom(s => s.AcEmploymentType ?? string.Empty))
                ;

        }
    }
}
