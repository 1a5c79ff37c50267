/*
 * Returns the enabled system parameters of one master site.
 */
using LanreVex.WebApiDomain.MasterManagers.Interfaces;
using LanreVex.WebApiDomain.MasterModels;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.MasterManagers
{
    public class SiteParamManager : ISiteParamManager
    {
        private readonly RaMasterDbContext _context;

        public SiteParamManager(RaMasterDbContext context)
        {
            _context = context;
        }

        public List<TRaMasterParamSys> FindByMasterSiteId(int masterSiteId)
        {
            // Only rows with is_enabled exactly "Y" count; an unknown site id gives an empty list.
            return _context.TRaMasterParamSys.Where(i => i.site_id == masterSiteId && i.is_enabled.Equals("Y")).ToList();
        }
    }
}
