/*
 * Serves insurance-type rows for lookups, leaving out rows whose AcActive is "F" and optionally
 * narrowing them by a substring of AcInsureType.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHrSetLInsurTypeManager : BaseManager<VHrSetLInsurType>, IVHrSetLInsurTypeManager
    {
        public VHrSetLInsurTypeManager(PantheonDbContext context) : base(context) { }

        public IQueryable<VHrSetLInsurType> Get(string search = "")
        {
            // A null AcActive counts as active, and results are sorted by AcInsureType.
            return DbEntitySet.Where(x => (x.AcActive == null || x.AcActive != "F") && (string.IsNullOrEmpty(search) || x.AcInsureType.Contains(search))).OrderBy(x => x.AcInsureType);
        }
    }
}
