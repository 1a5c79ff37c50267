/*
 * Declares one query of the latest website announcements, selected by a domain string.
 */
using System.Linq;
using LanreVex.WebApiDomain.MasterModels;

namespace LanreVex.WebApiDomain.MasterManagers.Interfaces;

public interface IAnnouncementManager 
{
    IQueryable<TRaAnnouncementWebSite> GetLastAnnouncements(string domain);
}
