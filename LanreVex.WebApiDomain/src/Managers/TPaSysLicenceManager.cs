using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPaSysLicenceManager : BaseManager<TPaSysLicence>, Interfaces.ITPaSysLicenceManager
    {
        public TPaSysLicenceManager(PantheonDbContext context) : base(context) { }

        /// <summary>
        /// Only rows with AcActive "T" and AcDivision "SELTATIX" are returned.
        /// </summary>
        public IQueryable<TPaSysLicence> GetWebLicences() => DbEntitySet.Where(x => x.AcActive == "T" && x.AcDivision == "SELTATIX");
    }
}
