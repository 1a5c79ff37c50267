/*
 * Registers AutoMapper maps that carry employee disability records and various-booklet records
 * between the domain entities (the THrPrsn table entities and the VHrPrsnAddDoc view entity) and
 * the API contracts. Each entity column whose name differs from its contract member (the
 * Ac/An/Ad-prefixed ones) is paired with it by an explicit ForMember. Flag columns become booleans
 * through BooleanHelper's FlagToBoolean, and go back through BooleanToFlag. A booklet's Category
 * is stored as one semicolon-separated string but exposed as a sequence of strings. The reverse
 * maps use MemberList.None, so destination members left unmapped are not reported by configuration
 * validation.
 */
using AutoMapper;
using AutoMapper.Configuration;
using AutoMapper.Configuration.Annotations;
using Microsoft.EntityFrameworkCore.Metadata;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;


namespace LanreVex.WebApi
{
    public partial class AutoMapperEmployeesConfiguration : Profile
    {
        /// <summary>
        /// These maps are registered only when this partial method is called, so any mapping
        /// between these types made before that call has no configuration to use.
        /// </summary>
        partial void MapDisabilitiesAndBooklets()
        {

            // Reading a disability row: each prefixed column goes to its contract member, and
            // AcDisableQuota is turned into the boolean DisableQuota.
            CreateMap<THrPrsnDisability, EmployeeDisability>()
                .ForMember(dest => dest.Worker, opt => opt.MapFrom(src => src.AcWorker))
                .ForMember(dest=> dest.PeriodEnd, opt=> opt.MapFrom(src => src.AcPeriodEnd))
                .ForMember(dest => dest.PeriodStart, opt => opt.MapFrom(src => src.AcPeriodStart))
                .ForMember(dest => dest.QId, opt => opt.MapFrom(src => src.AnQid))
                .ForMember(dest => dest.DisabilityType, opt => opt.MapFrom(src => src.AcDisabilityType))
                .ForMember(dest => dest.DisableQuota, opt => opt.MapFrom(src => LanreVex.WebApi.Helpers.BooleanHelper.FlagToBoolean(src.AcDisableQuota)));

            // Each contract member is written to its column; the quota flag goes through
            // BooleanToFlag. Columns the contract does not carry are not written.
            CreateMap<EmployeeDisability, THrPrsnDisability>(MemberList.None)
                .ForMember(dest => dest.AcWorker, opt => opt.MapFrom(d => d.Worker))
                .ForMember(dest => dest.AcPeriodStart, opt => opt.MapFrom(d => d.PeriodStart))
                .ForMember(dest => dest.AcPeriodEnd, opt => opt.MapFrom(d => d.PeriodEnd))
                .ForMember(dest => dest.AcDisabilityType, opt => opt.MapFrom(d => d.DisabilityType))
                .ForMember(dest => dest.AnQid, opt => opt.MapFrom(d => d.QId))
                .ForMember(dest => dest.AcDisableQuota, opt => opt.MapFrom(d => LanreVex.WebApi.Helpers.BooleanHelper.BooleanToFlag(d.DisableQuota)));

            // Reading a booklet row from the table entity: Category splits AcCategory on ';' and
            // drops empty pieces, so "A;;B;" becomes ["A","B"] and a null column becomes an empty
            // sequence. TypeName is ignored here and keeps its default value; only the view map
            // below fills it.
            CreateMap<THrPrsnAddDoc, Contracts.v2.EmployeeVariousBooklet>()
                .ForMember(dest => dest.Worker, opt => opt.MapFrom(s => s.AcWorker))
                .ForMember(dest => dest.Id, opt => opt.MapFrom(s => s.AnId))
                .ForMember(dest => dest.Type, opt => opt.MapFrom(s => s.AcType))
                .ForMember(dest => dest.Active, opt => opt.MapFrom(s => LanreVex.WebApi.Helpers.BooleanHelper.FlagToBoolean(s.AcActive)))
                .ForMember(dest => dest.Number, opt => opt.MapFrom(s => s.AcNumber))
                .ForMember(dest => dest.SerialNo, opt => opt.MapFrom(s => s.AcSerialNo))
                .ForMember(dest => dest.Issuer, opt => opt.MapFrom(s => s.AcIssuer))
                .ForMember(dest => dest.CityIssue, opt => opt.MapFrom(s => s.AcCityIssue))
                .ForMember(dest => dest.DateIssue, opt => opt.MapFrom(s => s.AdDateIssue))
                .ForMember(dest => dest.DateValid, opt => opt.MapFrom(s => s.AdDateValid))
                .ForMember(dest => dest.Category, opt => opt.MapFrom(s => s.AcCategory != null ? s.AcCategory.Split(';' , StringSplitOptions.RemoveEmptyEntries).Cast<string>() : Enumerable.Empty<string>()))
                .ForMember(dest => dest.Note, opt => opt.MapFrom(s => s.AcNote))
                .ForMember(opt => opt.InsuredNo, d => d.MapFrom(s => s.AcInsuredNo))
                .ForMember(opt => opt.Qid, d => d.MapFrom(s => s.AnQid))
                .ForMember(opt => opt.TypeName, d => d.Ignore());

            // Writing a booklet to the view entity: only Active and Category are configured. A
            // null Category is stored as an empty string, not null, and ["A","B"] becomes "A;B".
            // An entry that itself contains ';' comes back as several entries when read, and an
            // empty entry is dropped on the way back.
            CreateMap<Contracts.v2.EmployeeVariousBooklet, VHrPrsnAddDoc>(MemberList.None)
                .ForMember(dest => dest.AcActive, opt => opt.MapFrom(d => LanreVex.WebApi.Helpers.BooleanHelper.BooleanToFlag(d.Active)))
                .ForMember(dest => dest.AcCategory, opt => opt.MapFrom(d => d.Category != null ? string.Join(";",d.Category): string.Empty));

            // Reading a booklet from the view uses the same member pairs as the table map, and
            // also fills TypeName from AcTypeName.
            CreateMap<VHrPrsnAddDoc, Contracts.v2.EmployeeVariousBooklet>()
                .ForMember(dest => dest.Worker, opt => opt.MapFrom(s => s.AcWorker))
                .ForMember(dest => dest.Id, opt => opt.MapFrom(s => s.AnId))
                .ForMember(dest => dest.Type, opt => opt.MapFrom(s => s.AcType))
                .ForMember(dest => dest.Active, opt => opt.MapFrom(s => LanreVex.WebApi.Helpers.BooleanHelper.FlagToBoolean(s.AcActive)))
                .ForMember(dest => dest.Number, opt => opt.MapFrom(s => s.AcNumber))
                .ForMember(dest => dest.SerialNo, opt => opt.MapFrom(s => s.AcSerialNo))
                .ForMember(dest => dest.Issuer, opt => opt.MapFrom(s => s.AcIssuer))
                .ForMember(dest => dest.CityIssue, opt => opt.MapFrom(s => s.AcCityIssue))
                .ForMember(dest => dest.DateIssue, opt => opt.MapFrom(s => s.AdDateIssue))
                .ForMember(dest => dest.DateValid, opt => opt.MapFrom(s => s.AdDateValid))
                .ForMember(dest => dest.Category, opt => opt.MapFrom(s => s.AcCategory != null ? s.AcCategory.Split(';', StringSplitOptions.RemoveEmptyEntries).Cast<string>() : Enumerable.Empty<string>()))
                .ForMember(dest => dest.Note, opt => opt.MapFrom(s => s.AcNote))
                .ForMember(dest => dest.InsuredNo, opt => opt.MapFrom(s => s.AcInsuredNo))
                .ForMember(dest => dest.Qid, opt => opt.MapFrom(s => s.AnQid))
                .ForMember(dest => dest.TypeName, opt => opt.MapFrom(s => s.AcTypeName))
                ;
        }
    }
}
