/*
 * Lists insurance types for lookup, keeping only rows whose AcActive is null or any value other
 * than "F", optionally narrowed to those whose AcInsureType contains the search text, and sorted
 * by AcInsureType.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHrSetLInsurTypeManager : BaseManager<VHrSetLInsurType>, IVHrSetLInsurTypeManager
    {
        public VHrSetLInsurTypeManager(PantheonDbContext context) : base(context)
        { }
        public IQueryable<VHrSetLInsurType> Get(string search = "")
        {
            return DbEntitySet.Where(x => (x.AcActive == null || x.AcActive != "F") && (string.IsNullOrEmpty(search) || x.AcInsureType.Contains(search))).OrderBy(x => x.AcInsureType);
        }
    }
}
