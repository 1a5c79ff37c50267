/*
 * Declares a query of the latest website announcements for a given domain.
 */
using System.Linq;
using LanreVex.WebApiDomain.MasterModels;

namespace LanreVex.WebApiDomain.MasterManagers.Interfaces
{
	public interface IAnnouncementManager
	{
		IQueryable<TRaAnnouncementWebSite> GetLastAnnouncements(string domain);
	}
}
