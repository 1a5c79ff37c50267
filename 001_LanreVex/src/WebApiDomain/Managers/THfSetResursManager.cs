/*
 * Lists resource settings through the GDPR-aware base manager.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class ThfSetResursManager : GDPRManager<THfSetResurs>, IThfSetResursManager
    {
        public ThfSetResursManager(PantheonDbContext context) : base(context)
        {
        }

        public IEnumerable<THfSetResurs> Get()
        {
            // Only rows with status "A" are kept, sorted by AcKey ascending; the query runs when
            // enumerated.
            return DbEntitySet.Where(x => x.AcStatus == "A").OrderBy(x => x.AcKey);
        }
    }
}
