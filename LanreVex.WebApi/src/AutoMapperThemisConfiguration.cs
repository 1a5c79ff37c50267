using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi
{
    /// <summary>
    /// Document-system (TMn) maps: the mailbox rows the mailbox controllers return, through
    /// the member maps AutoMapperConfiguration holds for them.
    /// </summary>
    public class AutoMapperThemisConfiguration : Profile
    {
        public AutoMapperThemisConfiguration()
        {
            var maps = new AutoMapperConfiguration.MemberMaps();
            CreateMap<TMnMailbox, PaMailbox>(MemberList.None)
                .ForMember(d => d.AnQid, maps.MapMailboxQid)
                .ForMember(d => d.Name, maps.MapMailboxName)
                .ForMember(d => d.Subject, maps.MapMailboxSubject)
                .ForMember(d => d.Type, o => o.MapFrom(s => s.AcType))
                .ForMember(d => d.Direction, maps.MapMailboxDirection)
                .ForMember(d => d.TimeIns, maps.MapMailboxTimeIns)
                .ForMember(d => d.UserIns, maps.MapMailboxUserIns)
                .ForMember(d => d.TimeChg, maps.MapMailboxTimeChg)
                .ForMember(d => d.UserChg, maps.MapMailboxUserChg)
                .ForMember(d => d.Guid, maps.MapMailboxGuid)
                .ForMember(d => d.Icon, maps.MapMailboxIcon)
                .ForMember(d => d.ClassificationQid, maps.MapMailboxClassificationQid)
                .ForMember(d => d.ClassificationName, maps.MapMailboxClassification)
                .ForMember(d => d.LoginsQid, maps.MapMailboxLoginsQid)
                .ForMember(d => d.LoginName, maps.MapMailboxLoginName)
                .ForMember(d => d.Identify, maps.MapMailboxIdentify);

            // The mailbox logins of LoginsController, through the member maps of the same classes.
            CreateMap<WebApiDomain.ProcedureModels.PpaLoginsReadResult, PaMailboxLogin>()
                .ForMember(d => d.AnQid, maps.MapLoginReadQid)
                .ForMember(d => d.UserName, maps.MapLoginReadUserName)
                .ForMember(d => d.Password, maps.MapLoginReadPassword)
                .ForMember(d => d.AnUserId, maps.MapLoginReadUserId);
            // The password is saved through the WF API (UpdateLoginPassword), not onto the row.
            CreateMap<PaMailboxLogin, TPaLogins>(MemberList.None)
                .ForMember(d => d.AcUserName, o => o.MapFrom(s => s.UserName));
        }
    }
}
