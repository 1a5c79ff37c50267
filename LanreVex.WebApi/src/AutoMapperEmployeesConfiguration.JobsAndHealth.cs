using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi
{
    /// <summary>
    /// Same profile as the file-scoped namespace version, written with a block-scoped namespace.
    /// The maps match member for member, so a change to one set of maps has to be made in the other
    /// as well to keep them in step.
    /// </summary>
    public partial class AutoMapperEmployeesConfiguration : Profile
    {
        partial void MapJobsAndHealth()
        {
            // Every job row written here is stored with acActive "T", whatever the input holds.
            // The constant ignores the source, so no caller can set that column through this map.
            // Nullable text fields such as Occup and OccupSkp fall back to empty text, and
            // WorkingHours falls back to 0d, so those columns never receive null from this map.
            CreateMap<EmployeeJob, THrPrsnJob>()
                .ForMember(destination => destination.acJob, opt => opt.MapFrom(s => s.Job))
                .ForMember(destination => destination.adDate, opt => opt.MapFrom(s => s.Date))
                .ForMember(destination => destination.acOccup, opt => opt.MapFrom(s => s.Occup ?? string.Empty))
                .ForMember(destination => destination.acCostDrv, opt => opt.MapFrom(s => s.CostDrv))
                .ForMember(destination => destination.acLeader, opt => opt.MapFrom(s => s.Leader))
                .ForMember(destination => destination.adDateEnd, opt => opt.MapFrom(s => s.DateEnd))
                .ForMember(destination => destination.acActive, opt => opt.MapFrom(s => "T"))
                .ForMember(destination => destination.acBeneLos, opt => opt.MapFrom(s => s.BeneLos ?? string.Empty))
                .ForMember(destination => destination.acEmploymentType, opt => opt.MapFrom(s => s.EmploymentType ?? string.Empty))
                .ForMember(destination => destination.anWorkingHours, opt => opt.MapFrom(s => s.WorkingHours ?? 0d))
                .ForMember(destination => destination.acShiftType, opt => opt.MapFrom(s => s.ShiftType))
                .ForMember(destination => destination.acOccupSKP, opt => opt.MapFrom(s => s.OccupSkp ?? string.Empty))
                .ForMember(destination => destination.acProfEduc, opt => opt.MapFrom(s => s.ProfEduc))
                .ForMember(destination => destination.adEmployedTo, opt => opt.MapFrom(s => s.EmployedTo))
                .ForMember(d => d.acWorker, s => s.MapFrom(s => s.Worker))
                .ForMember(d => d.anId, s => s.MapFrom(s => s.Id))
                .ForMember(d => d.acDept, s => s.MapFrom(s => s.Dept))
                .ForMember(destination => destination.acInsertedFrom, opt => opt.MapFrom(s => s.InsertedFrom))
                .ForMember(destination => destination.acActualEducation, opt => opt.MapFrom(s => s.ActualEducation))
                .ForMember(destination => destination.adTimeIns, opt => opt.MapFrom(s => s.TimeIns))
                .ForMember(destination => destination.adTimeChg, opt => opt.MapFrom(s => s.TimeChg))
                .ForMember(destination => destination.anUserIns, opt => opt.MapFrom(s => s.UserIns))
                .ForMember(destination => destination.anUserChg, opt => opt.MapFrom(s => s.UserChg))
                .ForMember(destination => destination.acBeneLOSInc, opt => opt.MapFrom(s => s.BeneLosinc))
                .ForMember(destination => destination.acWorkingSaturday, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.WorkingSaturday)))
                .ForMember(destination => destination.acWorkingSunday, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.WorkingSunday)));

            // Copies the VHrPrsnHealth view row into the public EmployeeHealth shape, including
            // AnQId as QId, and DiseaseName, which the write map does not send back.
            // AcPhysicalMalfunctHelpService goes through BooleanHelper.FlagToBoolean. Descr is
            // trimmed, with null becoming empty text: "  note " becomes "note", and null becomes
            // "".
            CreateMap<VHrPrsnHealth, EmployeeHealth>()
                .ForMember(destination => destination.Worker, opt => opt.MapFrom(src => src.AcWorker))
                .ForMember(destination => destination.Id, opt => opt.MapFrom(src => src.AnId))
                .ForMember(destination => destination.QId, opt => opt.MapFrom(src => src.AnQId))
                .ForMember(destination => destination.DisabilityCode, opt => opt.MapFrom(src => src.AcDisabilityCode))
                .ForMember(destination => destination.Disability, opt => opt.MapFrom(src => src.AcDisability))
                .ForMember(destination => destination.CreationCause, opt => opt.MapFrom(src => src.AcCreatonCause))
                .ForMember(destination => destination.CreationDate, opt => opt.MapFrom(src => src.AdCreatonDate))
                .ForMember(destination => destination.PhysicalMalfunction, opt => opt.MapFrom(src => src.AcPhysicalMalfunction))
                .ForMember(destination => destination.PhysicalMalfunctionCode, opt => opt.MapFrom(src => src.AcPhysicalMalfunctionCode))
                .ForMember(destination => destination.PhysicalMalfunctHelpService, opt => opt.MapFrom(src => BooleanHelper.FlagToBoolean(src.AcPhysicalMalfunctHelpService)))
                .ForMember(destination => destination.InjuryCreationDate, opt => opt.MapFrom(src => src.AdInjuryCreatonDate))
                .ForMember(destination => destination.Decision, opt => opt.MapFrom(src => src.AcDecision))
                .ForMember(destination => destination.DateDecision, opt => opt.MapFrom(src => src.AdDateDecision))
                .ForMember(destination => destination.Descr, opt => opt.MapFrom(src => src.AcDescr != null ? src.AcDescr.Trim() : string.Empty))
                .ForMember(destination => destination.DiseaseCode, opt => opt.MapFrom(src => src.AcDiseaseCode))
                .ForMember(destination => destination.DiseaseName, opt => opt.MapFrom(src => src.AcDiseaseName))
                .ForMember(destination => destination.Foundation, opt => opt.MapFrom(src => src.AcFoundation))
                .ForMember(destination => destination.ResidualAbilityWork, opt => opt.MapFrom(src => src.AcResidualAbilityWork));

            // Reverse of the read map, but it targets the THrPrsnHealth table rather than the
            // view. The boolean is turned back into a flag by BooleanHelper.BooleanToFlag. Descr
            // is trimmed and DiseaseCode defaults to empty text when null. Every other field is
            // copied as given, so null values reach the table unchanged. DiseaseName has
            // no column here and is dropped on write.
            CreateMap<EmployeeHealth, THrPrsnHealth>()
                .ForMember(destination => destination.AcWorker, opt => opt.MapFrom(src => src.Worker))
                .ForMember(destination => destination.AnId, opt => opt.MapFrom(src => src.Id))
                .ForMember(destination => destination.AcDisabilityCode, opt => opt.MapFrom(src => src.DisabilityCode))
                .ForMember(destination => destination.AcDisability, opt => opt.MapFrom(src => src.Disability))
                .ForMember(destination => destination.AcCreatonCause, opt => opt.MapFrom(src => src.CreationCause))
                .ForMember(destination => destination.AdCreatonDate, opt => opt.MapFrom(src => src.CreationDate))
                .ForMember(destination => destination.AcPhysicalMalfunction, opt => opt.MapFrom(src => src.PhysicalMalfunction))
                .ForMember(destination => destination.AcPhysicalMalfunctionCode, opt => opt.MapFrom(src => src.PhysicalMalfunctionCode))
                .ForMember(destination => destination.AcPhysicalMalfunctHelpService, opt => opt.MapFrom(src => BooleanHelper.BooleanToFlag(src.PhysicalMalfunctHelpService)))
                .ForMember(destination => destination.AdInjuryCreatonDate, opt => opt.MapFrom(src => src.InjuryCreationDate))
                .ForMember(destination => destination.AcDecision, opt => opt.MapFrom(src => src.Decision))
                .ForMember(destination => destination.AdDateDecision, opt => opt.MapFrom(src => src.DateDecision))
                .ForMember(destination => destination.AcDescr, opt => opt.MapFrom(src => src.Descr != null ? src.Descr.Trim() : string.Empty))
                .ForMember(destination => destination.AcDiseaseCode, opt => opt.MapFrom(src => src.DiseaseCode ?? string.Empty))
                .ForMember(destination => destination.AcFoundation, opt => opt.MapFrom(src => src.Foundation))
                .ForMember(destination => destination.AcResidualAbilityWork, opt => opt.MapFrom(src => src.ResidualAbilityWork))
                .IgnoreAllNonExisting()
                .ForMember(destination => destination.AnQid, opt => opt.MapFrom(s => s.QId));
        }
    }
}
