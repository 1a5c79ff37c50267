using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi
{
    /// <summary>
    /// Document-system (TMn) maps: the mailbox rows the mailbox controllers return.
    /// </summary>
    public class AutoMapperThemisConfiguration : Profile
    {
        public AutoMapperThemisConfiguration()
        {
            CreateMap<TMnMailbox, PaMailbox>(MemberList.None)
                .ForMember(d => d.Name, o => o.MapFrom(s => s.AcName))
                .ForMember(d => d.Subject, o => o.MapFrom(s => s.AcSubject))
                .ForMember(d => d.Type, o => o.MapFrom(s => s.AcType))
                .ForMember(d => d.Direction, o => o.MapFrom(s => s.AnDirection))
                .ForMember(d => d.TimeIns, o => o.MapFrom(s => s.AdTimeIns))
                .ForMember(d => d.UserIns, o => o.MapFrom(s => s.AnUserIns))
                .ForMember(d => d.TimeChg, o => o.MapFrom(s => s.AdTimeChg))
                .ForMember(d => d.UserChg, o => o.MapFrom(s => s.AnUserChg))
                .ForMember(d => d.Guid, o => o.MapFrom(s => s.AcGuid))
                .ForMember(d => d.Icon, o => o.MapFrom(s => s.AcIcon))
                .ForMember(d => d.ClassificationQid, o => o.MapFrom(s => s.AnClassificationQid))
                .ForMember(d => d.ClassificationName, o => o.MapFrom(s => s.ClassificationNavigation != null ? s.ClassificationNavigation.AcTypeDesc : null))
                .ForMember(d => d.LoginsQid, o => o.MapFrom(s => s.AnLoginsQid))
                .ForMember(d => d.Identify, o => o.MapFrom(s => s.AcIdentify));
        }
    }
}
