/*
 * Declares two AutoMapper maps that turn different source records, website announcement rows and
 * tasks, into the same Announcement contract. The maps are only declared in the constructor and
 * take effect once AutoMapper loads this profile.
 */
using AutoMapper;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.MasterModels;
using LanreVex.WebApiDomain.ProcedureModels;

namespace LanreVex.WebApi
{
  public class AutoMapperAnnouncementConfiguration : AutoMapper.Profile
  {
    public AutoMapperAnnouncementConfiguration()
    {
      // Content lives on the nested AcAnnouncementU record, which may be null; then Title, Text,
      // Type and Country become empty strings and StartDate becomes null. IsRead is true whenever
      // AdReadDate holds a value.
      CreateMap<TRaAnnouncementWebSite, Announcement>()
        .ForMember(d => d.Id, opt => opt.MapFrom(s => s.AcAnnouncementUid))
        .ForMember(d => d.Title, opt => opt.MapFrom(s => s.AcAnnouncementU != null ? s.AcAnnouncementU.AcTitle : string.Empty))
        .ForMember(d => d.Text, opt => opt.MapFrom(s => s.AcAnnouncementU != null ? s.AcAnnouncementU.AcText : string.Empty))
        .ForMember(d => d.Type, opt => opt.MapFrom(s => s.AcAnnouncementU != null ? s.AcAnnouncementU.AcType : string.Empty))
        .ForMember(d => d.StartDate, opt => opt.MapFrom(s => s.AcAnnouncementU != null ? s.AcAnnouncementU.AdStartDate : null))
        .ForMember(d => d.IsRead, opt => opt.MapFrom(s => s.AdReadDate != null))
        .ForMember(d => d.Country, opt => opt.MapFrom(s => s.AcAnnouncementU != null ? s.AcAnnouncementU.AcCountry : string.Empty))
        .IgnoreAllNonExisting();

      // Tasks fill only the members listed here. Url is built by string concatenation, so an AnQId
      // of 42 gives "/:taskUrl?id=42".
      CreateMap<TPaTask, Announcement>()
        .ForMember(d => d.Id, opt => opt.MapFrom(s => s.AcKey))
        .ForMember(d => d.Title, opt => opt.MapFrom(s => s.AcTaskTitle))
        .ForMember(d => d.Date, opt => opt.MapFrom(s => s.AdTimeIns))
        .ForMember(d => d.Url, opt => opt.MapFrom(s => "/:taskUrl?id=" + s.AnQId))
        .ForMember(d => d.TaskId, opt => opt.MapFrom(s => s.AnQId))
        .IgnoreAllNonExisting();
    }
  }
}
