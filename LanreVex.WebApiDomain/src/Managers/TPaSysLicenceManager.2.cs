using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPaSysLicenceManager : BaseManager<TPaSysLicence>, ITPaSysLicenceManager
    {
        public TPaSysLicenceManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Only active ("T") licences of division "SELTATIX" count as web licences.
        /// </summary>
        public IQueryable<TPaSysLicence> GetWebLicences()
        {
            return DbEntitySet.Where(x => x.AcActive == "T"
                                          && x.AcDivision == "SELTATIX");
        }
    }
}
