/*
 * Returns the latest TRaAnnouncementWebSite rows for a domain string as a composable IQueryable.
 */
using LanreVex.WebApiDomain.MasterModels;
using System.Linq;

namespace LanreVex.WebApiDomain.MasterManagers.Interfaces
{
    public interface IAnnouncementManager
    {
        IQueryable<TRaAnnouncementWebSite> GetLastAnnouncements(string domain);
    }
}
