/*
 * One part of a partial announcement contract. It gets announcements for a domain and user with an
 * optional take count, and returns unseen announcements as an IQueryable. Task announcements
 * require a take count.
 */
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.MasterModels;
using LanreVex.WebApiDomain.ProcedureModels;
using System.Linq;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public partial interface IAnnouncementV2Service
    {
        Announcements GetAnnouncements(string domain, int userId, int? take);
        IQueryable<TRaAnnouncementWebSite> GetUnseen(string domain, int userId);
        TPaTaskList GetTaskAnnouncements(int userId, int take);
    }
}
