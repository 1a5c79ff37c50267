/*
 * Looks up the site for a domain and returns that site's announcements that are active today, with
 * each announcement entity loaded alongside.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.MasterManagers.Interfaces;
using LanreVex.WebApiDomain.MasterModels;
using System;
using System.Linq;

namespace LanreVex.WebApiDomain.MasterManagers
{
    public class AnnouncementManager: IAnnouncementManager
    {
        private readonly RaMasterDbContext _context;

        public AnnouncementManager(RaMasterDbContext context)
        {
            _context = context;
        }

        public IQueryable<TRaAnnouncementWebSite> GetLastAnnouncements(string domain)
        {
            // SingleOrDefault throws if more than one site has the same domain name.
            var site = _context.TRaMasterComSite.Where(s => s.DomainName == domain).SingleOrDefault();

            // An unknown domain gives null, not an empty query, so callers must check for null.
            if (site == null) return null;

            // Start and end dates are both inclusive and compared against today's local date. Rows
            // with no linked announcement are skipped.
            return _context.TRaAnnouncementWebSite
                .Where(s => s.SiteId == site.SiteId && s.AcAnnouncementU != null && s.AcAnnouncementU.AdEndDate >= DateTime.Now.Date && s.AcAnnouncementU.AdStartDate <= DateTime.Now.Date)
                .Include(i => i.AcAnnouncementU);
        }
        
    }
}
