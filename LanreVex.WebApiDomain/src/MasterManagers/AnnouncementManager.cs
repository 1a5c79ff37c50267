/*
 * Finds the site for a domain name and returns a deferred query over that site's announcement
 * links whose announcement is active today, loading the announcement with each row.
 */
using System;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.MasterManagers.Interfaces;
using LanreVex.WebApiDomain.MasterModels;
using System.Linq;

namespace LanreVex.WebApiDomain.MasterManagers
{
    public class AnnouncementManager : IAnnouncementManager
    {
        private readonly MasterContext _context;

        public AnnouncementManager(MasterContext context)
        {
            _context = context;
        }
        public IQueryable<TRaAnnouncementWebSite> GetLastAnnouncements(string domain)
        {
            var site = _context.TRaMasterComSite.Where(s => s.DomainName == domain).SingleOrDefault();

            if (site != null)
            {
                // Dates are compared by whole day, so an announcement ending today still matches.
                // A null start or end date fails its comparison, which drops the row.
                return _context.TRaAnnouncementWebSite.Where(s => s.SiteId == site.SiteId && s.AcAnnouncementU != null && s.AcAnnouncementU.AdEndDate >= DateTime.Now.Date && s.AcAnnouncementU.AdStartDate <= DateTime.Now.Date).Include(i => i.AcAnnouncementU);
            }

            // An unknown domain gives null rather than an empty query.
            return null;
        }
    }
}
