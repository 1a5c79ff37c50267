/*
 * Registers AutoMapper conversions between medical-examination records and the employee medical
 * examination contract, as one part of a partial mapping profile. A view row maps to the contract
 * for reading, the contract maps to a table row for saving, and the table row maps back to the
 * contract. The flag columns AcPassed and AcDecree become booleans through
 * BooleanHelper.FlagToBoolean and go back to flags through BooleanToFlag. On the save path, null
 * text is replaced before it reaches the table row. Each CreateMap call registers its own type
 * pair, so the order of the three maps inside the method does not affect the result.
 */
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Models;
using OurEmployeesTypes = LanreVex.WebApi.Contracts;

namespace LanreVex.WebApi;

public partial class AutoMapperEmployeesConfiguration : Profile
{
    /// <summary>
    /// Adds the medical-examination maps to this profile. Being a partial void method it returns
    /// nothing, and its maps exist only once the profile's configuration has run it.
    /// </summary>
    partial void MapMedicalExaminations()
    {
        // Read map from the view row: every member is paired by hand because the prefixed column
        // names such as AcWorker and AdMedExamDate differ from the contract names, and AcPassed
        // and AcDecree are converted with FlagToBoolean. ReverseMap also registers the
        // contract-to-view direction, built only from the plain member paths listed here, so the
        // two flag conversions have no counterpart in that direction.
        CreateMap<VHrPrsnMedExam, OurEmployeesTypes.EmployeeMedicalExamination>()
            .ForMember(opt => opt.Worker,           src => src.MapFrom(src => src.AcWorker))
            .ForMember(opt => opt.Id,               src => src.MapFrom(src => src.AnId))
            .ForMember(opt => opt.MedExamDate,      src => src.MapFrom(src => src.AdMedExamDate))
            .ForMember(opt => opt.MedExamPassed,    src => src.MapFrom(src => Helpers.BooleanHelper.FlagToBoolean(src.AcPassed)))
            .ForMember(opt => opt.MedExamType,      src => src.MapFrom(src => src.AcMedExamType))
            .ForMember(opt => opt.MedExamPerformer, src => src.MapFrom(src => src.AcPerformer))
            .ForMember(opt => opt.MedExamResult,    src => src.MapFrom(src => src.AcMedExamResult))
            .ForMember(opt => opt.MedExamPeriodical,src => src.MapFrom(src => src.AnPeriodical))
            .ForMember(opt => opt.MedExamNext,      src => src.MapFrom(src => src.AdMedExamNext))
            .ForMember(opt => opt.MedExamNote,      src => src.MapFrom(src => src.AcNote))
            .ForMember(opt => opt.MedExamNotes,     src => src.MapFrom(src => src.AcMedExamNotes))
            .ForMember(opt => opt.MedExamDecree,    src => src.MapFrom(src => Helpers.BooleanHelper.FlagToBoolean(src.AcDecree)))
            .ForMember(opt => opt.MedExamSugMeasure,src => src.MapFrom(src => src.AcSugMeasure))
            .ForMember(opt => opt.Responsable,      src => src.MapFrom(src => src.AcResponsable))
            .ForMember(opt => opt.Job,              src => src.MapFrom(src => src.AcJob))
            .ForMember(opt => opt.Dept,             src => src.MapFrom(src => src.AcDept))
            .ReverseMap();
                
        // Save map to the table row. MemberList.None switches off configuration validation for
        // this pair, so table members with no line here do not make validation fail. Most optional
        // text is passed through ?? string.Empty, for example a null MedExamNote is stored as ""
        // rather than null. MedExamResult is handled the opposite way: both null and "" are stored
        // as null, and only non-empty text is kept. MedExamPassed and MedExamDecree are written
        // back as flags through BooleanToFlag, while dates, Id, Worker and MedExamPeriodical are
        // copied unchanged.
        CreateMap<OurEmployeesTypes.EmployeeMedicalExamination, THrPrsnMedExam>(MemberList.None)
            .ForMember(opt => opt.AcWorker,         src => src.MapFrom(src => src.Worker))
            .ForMember(opt => opt.AnId,             src => src.MapFrom(src => src.Id))
            .ForMember(opt => opt.AdMedExamDate,    src => src.MapFrom(src => src.MedExamDate))
            .ForMember(opt => opt.AcPassed,         src => src.MapFrom(src => Helpers.BooleanHelper.BooleanToFlag(src.MedExamPassed)))
            .ForMember(opt => opt.AcMedExamType,    src => src.MapFrom(src => src.MedExamType ?? string.Empty))
            .ForMember(opt => opt.AcPerformer,      src => src.MapFrom(src => src.MedExamPerformer ?? string.Empty))
            .ForMember(opt => opt.AcMedExamResult,  src => src.MapFrom(src => string.IsNullOrEmpty(src.MedExamResult) ? null : src.MedExamResult))
            .ForMember(opt => opt.AnPeriodical,     src => src.MapFrom(src => src.MedExamPeriodical))
            .ForMember(opt => opt.AdMedExamNext,    src => src.MapFrom(src => src.MedExamNext))
            .ForMember(opt => opt.AcNote,           src => src.MapFrom(src => src.MedExamNote ?? string.Empty))
            .ForMember(opt => opt.AcMedExamNotes,   src => src.MapFrom(src => src.MedExamNotes ?? string.Empty))
            .ForMember(opt => opt.AcDecree,         src => src.MapFrom(src => Helpers.BooleanHelper.BooleanToFlag(src.MedExamDecree)))
            .ForMember(opt => opt.AcSugMeasure,     src => src.MapFrom(src => src.MedExamSugMeasure ?? string.Empty))
            .ForMember(opt => opt.AcResponsable,    src => src.MapFrom(src => src.Responsable ?? string.Empty))
            .ForMember(opt => opt.AcJob,            src => src.MapFrom(src => src.Job ?? string.Empty))
            .ForMember(opt => opt.AcDept,           src => src.MapFrom(src => src.Dept ?? string.Empty));

        // Spells out the table-row-to-contract direction field by field. A ReverseMap could
        // only invert plain member paths. The FlagToBoolean conversions for AcPassed and AcDecree
        // therefore have to be written here, or those booleans would not be filled from the flags.
        // Any field added to the save map needs a matching line here.
        CreateMap<THrPrsnMedExam, OurEmployeesTypes.EmployeeMedicalExamination>()
            .ForMember(opt => opt.Worker,           src => src.MapFrom(src => src.AcWorker))
            .ForMember(opt => opt.Id,               src => src.MapFrom(src => src.AnId))
            .ForMember(opt => opt.MedExamDate,      src => src.MapFrom(src => src.AdMedExamDate))
            .ForMember(opt => opt.MedExamPassed,    src => src.MapFrom(src => Helpers.BooleanHelper.FlagToBoolean(src.AcPassed)))
            .ForMember(opt => opt.MedExamType,      src => src.MapFrom(src => src.AcMedExamType))
            .ForMember(opt => opt.MedExamPerformer, src => src.MapFrom(src => src.AcPerformer))
            .ForMember(opt => opt.MedExamResult,    src => src.MapFrom(src => src.AcMedExamResult))
            .ForMember(opt => opt.MedExamPeriodical, src => src.MapFrom(src => src.AnPeriodical))
            .ForMember(opt => opt.MedExamNext,      src => src.MapFrom(src => src.AdMedExamNext))
            .ForMember(opt => opt.MedExamNote,      src => src.MapFrom(src => src.AcNote))
            .ForMember(opt => opt.MedExamNotes,     src => src.MapFrom(src => src.AcMedExamNotes))
            .ForMember(opt => opt.MedExamDecree,    src => src.MapFrom(src => Helpers.BooleanHelper.FlagToBoolean(src.AcDecree)))
            .ForMember(opt => opt.MedExamSugMeasure,src => src.MapFrom(src => src.AcSugMeasure))
            .ForMember(opt => opt.Responsable,      src => src.MapFrom(src => src.AcResponsable))
            .ForMember(opt => opt.Job,              src => src.MapFrom(src => src.AcJob))
            .ForMember(opt => opt.Dept,             src => src.MapFrom(src => src.AcDept));
    }
}
