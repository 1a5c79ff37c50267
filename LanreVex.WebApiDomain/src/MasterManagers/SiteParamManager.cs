/*
 * Loads a site's parameter rows that are flagged as enabled.
 */
using LanreVex.WebApiDomain.MasterManagers.Interfaces;
using LanreVex.WebApiDomain.MasterModels;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.MasterManagers
{
    public class SiteParamManager : ISiteParamManager
    {
        private readonly MasterContext _context;

        public SiteParamManager(MasterContext context)
        {
            _context = context;
        }

        public List<TRaMasterParamSys> FindByMasterSiteId(int masterSiteId)
        {
            // Only rows whose is_enabled is exactly "Y" pass. ToList runs the query at once, so an
            // unknown site id gives an empty list, not null.
            return _context.TRaMasterParamSys.Where(i => i.site_id == masterSiteId && i.is_enabled.Equals("Y")).ToList();
        }
    }
}
