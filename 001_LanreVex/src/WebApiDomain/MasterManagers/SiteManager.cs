/*
 * Finds the master site record whose domain name matches exactly, or null if there is none.
 */
using LanreVex.WebApiDomain.MasterManagers.Interfaces;
using LanreVex.WebApiDomain.MasterModels;
using System.Linq;

namespace LanreVex.WebApiDomain.MasterManagers
{
    public class SiteManager : ISiteManager
    {
        private readonly RaMasterDbContext _context;

        public SiteManager(RaMasterDbContext context)
        {
            _context = context;
        }

        public TRaMasterComSite FindByDomainName(string domainName)
        {
            // Throws if two sites share the domain name.
            return _context.TRaMasterComSite.Where(s => s.DomainName == domainName)
                .SingleOrDefault();           
        }
    }
}
