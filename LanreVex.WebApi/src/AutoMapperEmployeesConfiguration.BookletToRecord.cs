/*
 * Defines how an EmployeeVariousBooklet contract becomes a THrPrsnAddDoc record, as one part of
 * the AutoMapperEmployeesConfiguration profile. The map is registered only when this partial
 * method is invoked, so the profile must call MapBookletToRecord during its setup.
 */
using AutoMapper;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApi
{
    public partial class AutoMapperEmployeesConfiguration : Profile
    {
        partial void MapBookletToRecord()
        {

            // Active becomes a flag via BooleanHelper.BooleanToFlag. Issue and validity dates lose
            // their time of day (14:30 on a date becomes midnight of that date), and a null date
            // stays null. Category is joined with ";", so ["A","B"] gives "A;B", and a null list
            // gives an empty string. The remaining fields copy across under their Ac/An-prefixed
            // names.
            CreateMap<EmployeeVariousBooklet, THrPrsnAddDoc>()
                .ForMember(opt => opt.AcActive, d => d.MapFrom(d => BooleanHelper.BooleanToFlag(d.Active)))
                .ForMember(opt => opt.AdDateIssue, d => d.MapFrom(d => d.DateIssue.HasValue ? d.DateIssue.Value.Date : d.DateIssue))
                .ForMember(opt => opt.AdDateValid, d => d.MapFrom(d => d.DateValid.HasValue ? d.DateValid.Value.Date : d.DateValid))
                .ForMember(opt => opt.AcCategory, d => d.MapFrom(d => d.Category != null ? string.Join(";", d.Category) : string.Empty))
                .ForMember(opt => opt.AcWorker, d => d.MapFrom(s => s.Worker))
                .ForMember(opt => opt.AnId, d => d.MapFrom(s => s.Id))
                .ForMember(opt => opt.AcType, d => d.MapFrom(s => s.Type))
                .ForMember(opt => opt.AcNumber, d => d.MapFrom(s => s.Number))
                .ForMember(opt => opt.AcSerialNo, d => d.MapFrom(s => s.SerialNo))
                .ForMember(opt => opt.AcIssuer, d => d.MapFrom(s => s.Issuer))
                .ForMember(opt => opt.AcCityIssue, d => d.MapFrom(s => s.CityIssue))
                .ForMember(opt => opt.AcNote, d => d.MapFrom(s => s.Note))
                .IgnoreAllNonExisting()
                .ForMember(opt => opt.AcInsuredNo, d => d.MapFrom(s => s.InsuredNo))
                .ForMember(opt => opt.AnQid, d => d.MapFrom(s => s.Qid));
        }
    }
}
