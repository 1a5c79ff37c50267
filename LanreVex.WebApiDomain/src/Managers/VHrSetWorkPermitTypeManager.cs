/*
 * Serves work-permit types in three ways: a single row by type and name, a search on short name,
 * and every row under one type.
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
            // Both fields must match exactly. The first such row is returned, or null when there
            // is none.
            return DbEntitySet.Where(x => (x.AcType == type && x.AcName == name)).FirstOrDefault();
        }

        public IQueryable<VHrSetWorkPermitType> GetWorkPermitTypes(string searchTerm)
        {
            // Case is ignored because both sides are lowered. A null or empty term returns every
            // type.
            return DbEntitySet.Where(x => string.IsNullOrEmpty(searchTerm) || x.AcShortName.ToLower().Contains(searchTerm.ToLower()));
        }

        public IQueryable<VHrSetWorkPermitType> GetWorkPermitNames(string type)
        {
            // Returns the unordered rows whose AcType equals type.
            return DbEntitySet.Where(x => x.AcType == type);
        }
    }
}
