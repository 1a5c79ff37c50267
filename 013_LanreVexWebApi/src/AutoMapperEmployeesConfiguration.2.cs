using System;
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi;

/// <summary>
/// AutoMapper profile for employee family members, additional documents and employment records;
/// flag fields become booleans on the way out and go back through BooleanToFlag on the way in.
/// </summary>
public partial class AutoMapperEmployeesConfiguration : Profile
{
    private void Maps2()
    {
        // AcUpheld exists on both sides with different types, so it needs FlagToBoolean instead of
        // a plain copy.
        CreateMap<VHrPrsnFamilyMember, EmployeeFamilyMember>()
            .ForMember(opt => opt.AcUpheld, opt => opt.MapFrom(s => s.AcUpheld.FlagToBoolean()))
            ;

        // The reverse map writes the flag form; members other than AcUpheld copy by matching name.
        CreateMap<EmployeeFamilyMember, VHrPrsnFamilyMember>()
            .ForMember(opt => opt.AcUpheld, opt => opt.MapFrom(d => d.AcUpheld.BooleanToFlag()))
            ;

        CreateMap<THrPrsnFamilyMember, EmployeeFamilyMember>()
            .ForMember(opt => opt.AcUpheld, opt => opt.MapFrom(s => s.AcUpheld.FlagToBoolean()))
            ;

        // Only these two text fields are coalesced to empty, so a null from the client is never
        // written to AcBirthPost or AcCountryCitizenship; other null strings pass through
        // unchanged.
        CreateMap<EmployeeFamilyMember, THrPrsnFamilyMember>()
            .ForMember(opt => opt.AcUpheld, opt => opt.MapFrom(d => d.AcUpheld.BooleanToFlag()))
            .ForMember(opt => opt.AcBirthPost, opt => opt.MapFrom(d => d.AcBirthPost ?? string.Empty))
            .ForMember(opt => opt.AcCountryCitizenship, opt => opt.MapFrom(d => d.AcCountryCitizenship ?? string.Empty))
            ;

        // The same-name members are listed explicitly; only Active needs its own rule because its
        // source is the differently named AcActive flag.
        CreateMap<THrPrsnAddDoc, EmployeeVariousBookletData>()
            .ForMember(opt => opt.AcWorker, opt => opt.MapFrom(s => s.AcWorker))
            .ForMember(opt => opt.AnId, opt => opt.MapFrom(s => s.AnId))
            .ForMember(opt => opt.AcType, opt => opt.MapFrom(s => s.AcType))
            .ForMember(opt => opt.Active, opt => opt.MapFrom(s => s.AcActive.FlagToBoolean()))
            .ForMember(opt => opt.AcNumber, opt => opt.MapFrom(s => s.AcNumber))
            .ForMember(opt => opt.AcSerialNo, opt => opt.MapFrom(s => s.AcSerialNo))
            .ForMember(opt => opt.AcIssuer, opt => opt.MapFrom(s => s.AcIssuer))
            .ForMember(opt => opt.AcCityIssue, opt => opt.MapFrom(s => s.AcCityIssue))
            .ForMember(opt => opt.AdDateIssue, opt => opt.MapFrom(s => s.AdDateIssue))
            .ForMember(opt => opt.AdDateValid, opt => opt.MapFrom(s => s.AdDateValid))
            .ForMember(opt => opt.AcCategory, opt => opt.MapFrom(s => s.AcCategory))
            .ForMember(opt => opt.AcNote, opt => opt.MapFrom(s => s.AcNote))
            .ForMember(opt => opt.AcInsuredNo, opt => opt.MapFrom(s => s.AcInsuredNo))
            .ForMember(opt => opt.AnQid, opt => opt.MapFrom(s => s.AnQid))
            ;

        // Every other member maps by name; Active must be converted back to the flag form stored
        // in AcActive.
        CreateMap<EmployeeVariousBookletData, THrPrsnAddDoc>()
            .ForMember(opt => opt.AcActive, opt => opt.MapFrom(d => d.Active.BooleanToFlag()));

        // Same as the table map, plus AcTypeName, which only the view source supplies.
        CreateMap<VHrPrsnAddDoc, EmployeeVariousBookletData>()
            .ForMember(opt => opt.AcWorker, opt => opt.MapFrom(s => s.AcWorker))
            .ForMember(opt => opt.AnId, opt => opt.MapFrom(s => s.AnId))
            .ForMember(opt => opt.AcType, opt => opt.MapFrom(s => s.AcType))
            .ForMember(opt => opt.Active, opt => opt.MapFrom(s => s.AcActive.FlagToBoolean()))
            .ForMember(opt => opt.AcNumber, opt => opt.MapFrom(s => s.AcNumber))
            .ForMember(opt => opt.AcSerialNo, opt => opt.MapFrom(s => s.AcSerialNo))
            .ForMember(opt => opt.AcIssuer, opt => opt.MapFrom(s => s.AcIssuer))
            .ForMember(opt => opt.AcCityIssue, opt => opt.MapFrom(s => s.AcCityIssue))
            .ForMember(opt => opt.AdDateIssue, opt => opt.MapFrom(s => s.AdDateIssue))
            .ForMember(opt => opt.AdDateValid, opt => opt.MapFrom(s => s.AdDateValid))
            .ForMember(opt => opt.AcCategory, opt => opt.MapFrom(s => s.AcCategory))
            .ForMember(opt => opt.AcNote, opt => opt.MapFrom(s => s.AcNote))
            .ForMember(opt => opt.AcInsuredNo, opt => opt.MapFrom(s => s.AcInsuredNo))
            .ForMember(opt => opt.AnQid, opt => opt.MapFrom(s => s.AnQid))
            .ForMember(opt => opt.AcTypeName, opt => opt.MapFrom(s => s.AcTypeName))
            ;

        CreateMap<EmployeeVariousBookletData, VHrPrsnAddDoc>()
            .ForMember(opt => opt.AcActive, opt => opt.MapFrom(d => d.Active.BooleanToFlag()))
            ;

		// A one-way map: employment records are only read into EmployeeWorkExperience here, with
		// no reverse map back to THrPrsnEmplRec.
		CreateMap<THrPrsnEmplRec, EmployeeWorkExperience>()
            .ForMember(opt => opt.AcWorker, opt => opt.MapFrom(p => p.AcWorker))
            .ForMember(opt => opt.AnId, opt => opt.MapFrom(p => p.AnId))
            .ForMember(opt => opt.AnQId, opt => opt.MapFrom(p => p.AnQId))
            .ForMember(opt => opt.AdBegin, opt => opt.MapFrom(p => p.AdBegin))
            .ForMember(opt => opt.AdEnd, opt => opt.MapFrom(p => p.AdEnd))
            .ForMember(opt => opt.AdTrialPeriodEnd, opt => opt.MapFrom(p => p.AdTrialPeriodEnd))
            .ForMember(opt => opt.AcLOSType, opt => opt.MapFrom(p => p.AcLOSType))
            .ForMember(opt => opt.AcLOS, opt => opt.MapFrom(p => p.AcLOS))
            .ForMember(opt => opt.AcNote, opt => opt.MapFrom(p => !String.IsNullOrEmpty(p.AcNote) ? p.AcNote.Trim() : string.Empty))
            .ForMember(opt => opt.AnStatus, opt => opt.MapFrom(p => p.AnStatus))
			;
    }
}
