using AutoMapper;
using LanreVex.WebApi.Contracts.v1;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi;
/// <summary>
/// AutoMapper profile, discovered when the application registers its profiles; the constructor is
/// its only setup point.
/// </summary>
public class AutoMapperEmployeesConfiguration : Profile
{
    /// <summary>
    /// Registers the job view to v2 job map for responses and the v2 job to table record map for
    /// saving. Both maps are one-way, so each direction must be edited separately.
    /// </summary>
    public AutoMapperEmployeesConfiguration()
    {

        #region VHrPrsnjobView -> v2.EmployeeJob

        // Team is built from the comma-separated CalcLeader: null gives an empty sequence, not
        // null, and RemoveEmptyEntries drops blanks, so "A,,B," yields ["A","B"]. Entries are not
        // trimmed, so "A, B" keeps the leading space on " B".
        CreateMap<VHrPrsnjobView, EmployeeJob>()
            .ForMember(opt => opt.Worker, s => s.MapFrom(s => s.CalcIncomeRec))
            .ForMember(opt => opt.AnEmployedPercent, s => s.MapFrom(s => s.AnEmployedPercent))
            .ForMember(opt => opt.AnZzo, s => s.MapFrom(s => s.AnZzo))
            .ForMember(opt => opt.AnPzo, s => s.MapFrom(s => s.AnPzo))
            .ForMember(opt => opt.AnMzo, s => s.MapFrom(s => s.AnMzo))
            .ForMember(opt => opt.AnOzz, s => s.MapFrom(s => s.AnOzz))
            .ForMember(opt => opt.AnPpppdid, s => s.MapFrom(s => s.AnPpppdid))
            .ForMember(opt => opt.Privilege, s => s.MapFrom(s => s.AcBenIntAgree.FlagToBoolean()))
            .ForMember(opt => opt.PrivilegeNum, s => s.MapFrom(s => s.AcBenIntAgreeNum))
            .ForMember(opt => opt.FundingType, s => s.MapFrom(s => s.CalcSourceFunding))
            .ForMember(opt => opt.Extras, s => s.MapFrom(s => s.CalcExtras))
            .ForMember(opt => opt.ExperienceYearMonth, s => s.MapFrom(s => s.CalcPrsnFac3))
            .ForMember(opt => opt.Team, s => s.MapFrom(s => s.CalcLeader == null ? Enumerable.Empty<string>() : (IEnumerable<string>)s.CalcLeader.Split(',', StringSplitOptions.RemoveEmptyEntries)))
            .ForMember(opt => opt.RelatedCompany, s => s.MapFrom(s => s.AcRelatedComp))
            .ForMember(opt => opt.WorkingProfile, s => s.MapFrom(s => s.CalcShiftWorkName))
            .ForMember(opt => opt.LaborCondition, s => s.MapFrom(s => s.AcColumn2))
            .ForMember(opt => opt.WorkWeek, s => s.MapFrom(s => s.AcWorkingHours))
            .ForMember(opt => opt.EtCode, s => s.MapFrom(s => s.AcCodeEt))
            .ForMember(opt => opt.PioSignNumber, s => s.MapFrom(s => s.AcInsurancePio))
            .ForMember(opt => opt.ZoSignNumber, s => s.MapFrom(s => s.AcInsuranceZo))
            .ForMember(opt => opt.PaySheetOption, s => s.MapFrom(s => s.AcPayrollSendingType))
            .ForMember(opt => opt.ReduceSalary, s => s.MapFrom(s => s.AcMinSalaryReduc))
            .ForMember(opt => opt.Zdoh, s => s.MapFrom(s => s.AcZdoh245))
            .ForMember(opt => opt.DetachedFirst, s => s.MapFrom(s => s.AdDetachedFirst))
            .ForMember(opt => opt.DetachedCount, s => s.MapFrom(s => s.AnDetachedCount))
            .ForMember(opt => opt.DetachedDescr, s => s.MapFrom(s => s.AcDetachedDescr))
            .ForMember(opt => opt.PayRollLanguage, s => s.MapFrom(s => s.AcPayRollLangId))
            .ForMember(opt => opt.JobTypeShare, s => s.MapFrom(s => s.CalcPrsnjobDivide))
            .ForMember(opt => opt.IsFromBench, s => s.MapFrom(s => s.AcInsertedFrom))
            .ForMember(opt => opt.FirstEmpTo, s => s.MapFrom(s => s.AdFirstEmpTo))
            .ForMember(opt => opt.IsRetiree, s => s.MapFrom(s => s.AcIsRetiree))
            .ForMember(opt => opt.StateJobClass, s => s.MapFrom(s => s.AcTarClass))
            .ForMember(opt => opt.StateJobFactor, s => s.MapFrom(s => s.CalcTarClassFaktor))
            .ForMember(opt => opt.PariFactor, s => s.MapFrom(s => s.AcMiptki))
            .ForMember(opt => opt.IsProbationer, s => s.MapFrom(s => s.AcIsProbationer))
            .ForMember(opt => opt.ProfStep, s => s.MapFrom(s => s.AnZ124))
            .ForMember(opt => opt.ProfStepNextMonth, s => s.MapFrom(s => s.AnZ1243))
            .ForMember(opt => opt.DeductMioReduc, s => s.MapFrom(s => s.AnDeductMioreduc))
            .ForMember(opt => opt.SubstitutionEmployee, s => s.MapFrom(s => s.AcSubstitutionEmployee))
            .ForMember(opt => opt.NotOzp, s => s.MapFrom(s => s.AcNotOzp.FlagToBoolean()))
            ;
        #endregion

        #region v2.EmployeeJob -> THrPrsnJob

        // Only the worker name, person id and department are set explicitly; any other THrPrsnJob
        // member is left to AutoMapper's name matching, so a renamed property on either side
        // silently stops being copied.
        CreateMap<EmployeeJob, THrPrsnJob>()
            .ForMember(d => d.AcZestname, s => s.MapFrom(s => s.Worker))
            .ForMember(d => d.AnPersId, s => s.MapFrom(s => s.Id))
            .ForMember(d => d.AcDepartm, s => s.MapFrom(s => s.Dept))
            ;

        #endregion        

    }
}
