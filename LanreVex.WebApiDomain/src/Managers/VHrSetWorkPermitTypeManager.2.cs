/*
 * Resolves work permit types in three ways: one row by exact type and name, a search over short
 * names, or all names under one type. The two query methods run only when they are enumerated.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHrSetWorkPermitTypeManager : BaseManager<VHrSetWorkPermitType>, IVHrSetWorkPermitTypeManager
    {
        public VHrSetWorkPermitTypeManager(PantheonDbContext context) : base(context) { }

        public VHrSetWorkPermitType GetByTypeAndName(string type, string name)
        {
            return DbEntitySet.Where(x => x.AcType == type && x.AcName == name).FirstOrDefault();
        }

        public IQueryable<VHrSetWorkPermitType> GetWorkPermitTypes(string searchTerm)
        {
            // Both sides are lowered, so the search ignores case; a null or empty term returns
            // every type.
            return DbEntitySet.Where(x => string.IsNullOrEmpty(searchTerm) || x.AcShortName.ToLower().Contains(searchTerm.ToLower()));
        }

        public IQueryable<VHrSetWorkPermitType> GetWorkPermitNames(string type)
        {
            return DbEntitySet.Where(x => x.AcType == type);
        }
    }
}
