/*
 * Looks up the one site whose domain name exactly equals the argument.
 */
using LanreVex.WebApiDomain.MasterManagers.Interfaces;
using LanreVex.WebApiDomain.MasterModels;
using System.Linq;

namespace LanreVex.WebApiDomain.MasterManagers
{
    public class SiteManager : ISiteManager
    {
        private readonly MasterContext _context;

        public SiteManager(MasterContext context)
        {
            _context = context;
        }

        public TRaMasterComSite FindByDomainName(string domainName)
        {
            // Returns null when no site matches. SingleOrDefault throws if two sites share the
            // same domain.
            return _context.TRaMasterComSite.Where(s => s.DomainName == domainName).SingleOrDefault();
        }
    }
}
