/*
 * Registers AutoMapper maps in both directions between the database-side classes and the API
 * contract classes for three kinds of employee data: family members, additional-document
 * (EmployeeVariousBookletData) records and employment records. The database-side classes are the
 * T-prefixed tables and the V-prefixed views. Flag columns such as AcUpheld and AcActive go
 * through the FlagToBoolean and BooleanToFlag helpers on their way to and from the contract
 * booleans. Most other members are either paired column-to-property explicitly or left to
 * AutoMapper's matching of equal names. The maps keep no state of their own and take effect only
 * once this partial method has run on the profile.
 */
using System;
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi;

public partial class AutoMapperEmployeesConfiguration : Profile
{
    /// <summary>
    /// Adds ten maps: four for family members, four for document records and two for employment
    /// records. When an employment record is read, AcNote is trimmed, and a null or empty note
    /// becomes an empty string, so "  on leave " arrives as "on leave". The reverse map writes Note
    /// back as it stands, without trimming. BeneLOSCalculation, BeneLOSMonths, AddJobPosition,
    /// AddTaxReduction and SkipLosCalculation are ignored on reading, so they keep whatever values
    /// the contract object already holds.
    /// </summary>
    partial void MapFamilyMembersBookletsAndExperience()
    {
        // This is the view-to-contract map for family members. AcUpheld is converted from the
        // stored flag to a boolean, and every other contract member is filled by AutoMapper's
        // matching of equal names. The IgnoreAllNonExisting helper is applied here, while the
        // view-bound reverse map below does not call it.
        CreateMap<VHrPrsnFamilyMember, EmployeeFamilyMember>()
            .ForMember(opt => opt.AcUpheld, opt => opt.MapFrom(s => s.AcUpheld.FlagToBoolean()))
            .IgnoreAllNonExisting()
            ;

        // This is the contract-to-view map for family members. AcUpheld has to be turned back into
        // its flag form with BooleanToFlag because the contract holds it as a boolean. Members
        // with equal names on both sides are copied as they are.
        CreateMap<EmployeeFamilyMember, VHrPrsnFamilyMember>()
            .ForMember(opt => opt.AcUpheld, opt => opt.MapFrom(d => d.AcUpheld.BooleanToFlag()))
            ;

        // This is the table-to-contract map for family members. CalcZSVarPre is ignored, so after
        // mapping it keeps whatever the contract object already holds. The view-based map above
        // has no such line for it.
        CreateMap<THrPrsnFamilyMember, EmployeeFamilyMember>()
            .ForMember(opt => opt.AcUpheld, opt => opt.MapFrom(s => s.AcUpheld.FlagToBoolean()))
            .ForMember(opt => opt.CalcZSVarPre, opt => opt.Ignore())
            ;

        // This is the contract-to-table map used when a family member is written back. Besides the
        // AcUpheld flag conversion, a null AcBirthPost or AcCountryCitizenship is replaced by
        // string.Empty, so this map never hands null to those two columns. A member with no birth
        // post maps to "", while a filled value passes through unchanged.
        CreateMap<EmployeeFamilyMember, THrPrsnFamilyMember>()
            .ForMember(opt => opt.AcUpheld, opt => opt.MapFrom(d => d.AcUpheld.BooleanToFlag()))
            .ForMember(opt => opt.AcBirthPost, opt => opt.MapFrom(d => d.AcBirthPost ?? string.Empty))
            .ForMember(opt => opt.AcCountryCitizenship, opt => opt.MapFrom(d => d.AcCountryCitizenship ?? string.Empty))
            .IgnoreAllNonExisting()
            ;

        // Each column is paired with its contract name; Active is converted from the AcActive flag.
        CreateMap<THrPrsnAddDoc, EmployeeVariousBookletData>()
            .ForMember(opt => opt.Worker, opt => opt.MapFrom(s => s.AcWorker))
            .ForMember(opt => opt.Id, opt => opt.MapFrom(s => s.AnId))
            .ForMember(opt => opt.Type, opt => opt.MapFrom(s => s.AcType))
            .ForMember(opt => opt.Active, opt => opt.MapFrom(s => s.AcActive.FlagToBoolean()))
            .ForMember(opt => opt.Number, opt => opt.MapFrom(s => s.AcNumber))
            .ForMember(opt => opt.SerialNo, opt => opt.MapFrom(s => s.AcSerialNo))
            .ForMember(opt => opt.Issuer, opt => opt.MapFrom(s => s.AcIssuer))
            .ForMember(opt => opt.CityIssue, opt => opt.MapFrom(s => s.AcCityIssue))
            .ForMember(opt => opt.DateIssue, opt => opt.MapFrom(s => s.AdDateIssue))
            .ForMember(opt => opt.DateValid, opt => opt.MapFrom(s => s.AdDateValid))
            .ForMember(opt => opt.Category, opt => opt.MapFrom(s => s.AcCategory))
            .ForMember(opt => opt.Note, opt => opt.MapFrom(s => s.AcNote))
            .ForMember(opt => opt.InsuredNo, opt => opt.MapFrom(s => s.AcInsuredNo))
            .ForMember(opt => opt.Qid, opt => opt.MapFrom(s => s.AnQid))
            .ForMember(opt => opt.TypeName, opt => opt.Ignore())
            ;

        // Active must be converted back to the flag form stored in AcActive; the other members
        // are paired with their columns.
        CreateMap<EmployeeVariousBookletData, THrPrsnAddDoc>()
            .ForMember(opt => opt.AcActive, opt => opt.MapFrom(d => d.Active.BooleanToFlag()))
            .ForMember(opt => opt.AcWorker, opt => opt.MapFrom(s => s.Worker))
            .ForMember(opt => opt.AnId, opt => opt.MapFrom(s => s.Id))
            .ForMember(opt => opt.AcType, opt => opt.MapFrom(s => s.Type))
            .ForMember(opt => opt.AcNumber, opt => opt.MapFrom(s => s.Number))
            .ForMember(opt => opt.AcSerialNo, opt => opt.MapFrom(s => s.SerialNo))
            .ForMember(opt => opt.AcIssuer, opt => opt.MapFrom(s => s.Issuer))
            .ForMember(opt => opt.AcCityIssue, opt => opt.MapFrom(s => s.CityIssue))
            .ForMember(opt => opt.AdDateIssue, opt => opt.MapFrom(s => s.DateIssue))
            .ForMember(opt => opt.AdDateValid, opt => opt.MapFrom(s => s.DateValid))
            .ForMember(opt => opt.AcCategory, opt => opt.MapFrom(s => s.Category))
            .ForMember(opt => opt.AcNote, opt => opt.MapFrom(s => s.Note))
            .IgnoreAllNonExisting()
            .ForMember(opt => opt.AcInsuredNo, opt => opt.MapFrom(s => s.InsuredNo))
            .ForMember(opt => opt.AnQid, opt => opt.MapFrom(s => s.Qid));

        // Same as the table map, plus TypeName, which only the view source supplies.
        CreateMap<VHrPrsnAddDoc, EmployeeVariousBookletData>()
            .ForMember(opt => opt.Worker, opt => opt.MapFrom(s => s.AcWorker))
            .ForMember(opt => opt.Id, opt => opt.MapFrom(s => s.AnId))
            .ForMember(opt => opt.Type, opt => opt.MapFrom(s => s.AcType))
            .ForMember(opt => opt.Active, opt => opt.MapFrom(s => s.AcActive.FlagToBoolean()))
            .ForMember(opt => opt.Number, opt => opt.MapFrom(s => s.AcNumber))
            .ForMember(opt => opt.SerialNo, opt => opt.MapFrom(s => s.AcSerialNo))
            .ForMember(opt => opt.Issuer, opt => opt.MapFrom(s => s.AcIssuer))
            .ForMember(opt => opt.CityIssue, opt => opt.MapFrom(s => s.AcCityIssue))
            .ForMember(opt => opt.DateIssue, opt => opt.MapFrom(s => s.AdDateIssue))
            .ForMember(opt => opt.DateValid, opt => opt.MapFrom(s => s.AdDateValid))
            .ForMember(opt => opt.Category, opt => opt.MapFrom(s => s.AcCategory))
            .ForMember(opt => opt.Note, opt => opt.MapFrom(s => s.AcNote))
            .ForMember(opt => opt.InsuredNo, opt => opt.MapFrom(s => s.AcInsuredNo))
            .ForMember(opt => opt.Qid, opt => opt.MapFrom(s => s.AnQid))
            .ForMember(opt => opt.TypeName, opt => opt.MapFrom(s => s.AcTypeName))
            ;

        // This is the contract-to-view map for document records, and the only booklet map that
        // sets AcTypeName, taking it from TypeName. The table maps ignore TypeName on reading and
        // do not write it. As in the table map, Active is converted back through BooleanToFlag. No
        // IgnoreAllNonExisting call follows here, so every view member not listed is left to name
        // matching.
        CreateMap<EmployeeVariousBookletData, VHrPrsnAddDoc>()
            .ForMember(opt => opt.AcActive, opt => opt.MapFrom(d => d.Active.BooleanToFlag()))
            .ForMember(opt => opt.AnQid, opt => opt.MapFrom(s => s.Qid))
            .ForMember(opt => opt.AcWorker, opt => opt.MapFrom(s => s.Worker))
            .ForMember(opt => opt.AcCategory, opt => opt.MapFrom(s => s.Category))
            .ForMember(opt => opt.AnId, opt => opt.MapFrom(s => s.Id))
            .ForMember(opt => opt.AcType, opt => opt.MapFrom(s => s.Type))
            .ForMember(opt => opt.AcNumber, opt => opt.MapFrom(s => s.Number))
            .ForMember(opt => opt.AcSerialNo, opt => opt.MapFrom(s => s.SerialNo))
            .ForMember(opt => opt.AcIssuer, opt => opt.MapFrom(s => s.Issuer))
            .ForMember(opt => opt.AcCityIssue, opt => opt.MapFrom(s => s.CityIssue))
            .ForMember(opt => opt.AdDateIssue, opt => opt.MapFrom(s => s.DateIssue))
            .ForMember(opt => opt.AdDateValid, opt => opt.MapFrom(s => s.DateValid))
            .ForMember(opt => opt.AcNote, opt => opt.MapFrom(s => s.Note))
            .ForMember(opt => opt.AcInsuredNo, opt => opt.MapFrom(s => s.InsuredNo))
            .ForMember(opt => opt.AcTypeName, opt => opt.MapFrom(s => s.TypeName))
            ;

		// Employment records are read into EmployeeWorkExperience; the map below writes them back.
		CreateMap<THrPrsnEmplRec, EmployeeWorkExperience>()
            .ForMember(opt => opt.Worker, opt => opt.MapFrom(p => p.AcWorker))
            .ForMember(opt => opt.Id, opt => opt.MapFrom(p => p.AnId))
            .ForMember(opt => opt.QId, opt => opt.MapFrom(p => p.AnQId))
            .ForMember(opt => opt.Begin, opt => opt.MapFrom(p => p.AdBegin))
            .ForMember(opt => opt.End, opt => opt.MapFrom(p => p.AdEnd))
            .ForMember(opt => opt.TrialPeriodEnd, opt => opt.MapFrom(p => p.AdTrialPeriodEnd))
            .ForMember(opt => opt.LOSType, opt => opt.MapFrom(p => p.AcLOSType))
            .ForMember(opt => opt.LOS, opt => opt.MapFrom(p => p.AcLOS))
            .ForMember(opt => opt.Note, opt => opt.MapFrom(p => !String.IsNullOrEmpty(p.AcNote) ? p.AcNote.Trim() : string.Empty))
            .ForMember(opt => opt.Status, opt => opt.MapFrom(p => p.AnStatus))
            .IgnoreAllNonExisting()
            .ForMember(opt => opt.BeneLOS, opt => opt.MapFrom(s => s.AcBeneLOS))
            .ForMember(opt => opt.BeneLOSInc, opt => opt.MapFrom(s => s.AcBeneLOSInc))
            .ForMember(opt => opt.EntranceCause, opt => opt.MapFrom(s => s.AcEntranceCause))
            .ForMember(opt => opt.CeaseCause, opt => opt.MapFrom(s => s.AcCeaseCause))
            .ForMember(opt => opt.BeneLOSCalculation, opt => opt.Ignore())
            .ForMember(opt => opt.BeneLOSMonths, opt => opt.Ignore())
            .ForMember(opt => opt.AddJobPosition, opt => opt.Ignore())
            .ForMember(opt => opt.AddTaxReduction, opt => opt.Ignore())
            .ForMember(opt => opt.SkipLosCalculation, opt => opt.Ignore())
			;

        // Back onto the employment record (WorkBook create, update and the service calculation):
        // the columns the map above reads.
        CreateMap<EmployeeWorkExperience, THrPrsnEmplRec>()
            .ForMember(opt => opt.AcWorker, opt => opt.MapFrom(s => s.Worker))
            .ForMember(opt => opt.AnId, opt => opt.MapFrom(s => s.Id))
            .ForMember(opt => opt.AnQId, opt => opt.MapFrom(s => s.QId))
            .ForMember(opt => opt.AdBegin, opt => opt.MapFrom(s => s.Begin))
            .ForMember(opt => opt.AdEnd, opt => opt.MapFrom(s => s.End))
            .ForMember(opt => opt.AdTrialPeriodEnd, opt => opt.MapFrom(s => s.TrialPeriodEnd))
            .ForMember(opt => opt.AcLOSType, opt => opt.MapFrom(s => s.LOSType))
            .ForMember(opt => opt.AcLOS, opt => opt.MapFrom(s => s.LOS))
            .ForMember(opt => opt.AcNote, opt => opt.MapFrom(s => s.Note))
            .ForMember(opt => opt.AnStatus, opt => opt.MapFrom(s => s.Status))
            .ForMember(opt => opt.AcBeneLOS, opt => opt.MapFrom(s => s.BeneLOS))
            .ForMember(opt => opt.AcBeneLOSInc, opt => opt.MapFrom(s => s.BeneLOSInc))
            .ForMember(opt => opt.AcEntranceCause, opt => opt.MapFrom(s => s.EntranceCause))
            .ForMember(opt => opt.AcCeaseCause, opt => opt.MapFrom(s => s.CeaseCause))
            .IgnoreAllNonExisting();
    }
}
