/*
 * Declares one part of a partial interface: announcements for a domain and user id, and task
 * announcements for a user id returned as a TPaTaskList.
 */
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.MasterModels;
using LanreVex.WebApiDomain.ProcedureModels;
using System.Linq;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public partial interface IAnnouncementV2Service
    {
        Announcements GetAnnouncements(string domain, int userId);
        TPaTaskList GetTaskAnnouncements(int userId);
    }
}
