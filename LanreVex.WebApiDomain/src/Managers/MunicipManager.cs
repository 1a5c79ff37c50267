/*
 * Reads municipality records, using the view for listing and searching and the table entity set
 * for exact lookups. Both view queries skip rows with an empty code and order by code. The search
 * is capped at the typeahead limit.
 */
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class MunicipManager : GDPRManager<THrSetMunicip>, IMunicipManager
    {
        public MunicipManager(PantheonDbContext context) : base(context)
        {

        }

        public IQueryable<VHrSetMunicip> GetAll()
        {
            return Context.VHrSetMunicip
                .Where(x => !string.IsNullOrEmpty(x.AcMunicipCode))
                .OrderBy(o => o.AcMunicipCode);
        }

        public IQueryable<VHrSetMunicip> GetFiltered(string search)
        {
            // An empty search leaves only the empty-code check. Otherwise a row matches when its
            // code or its name starts with the search text. For example, "10" matches code "1001".
            return Context.VHrSetMunicip
                    .Where(x => !string.IsNullOrEmpty(x.AcMunicipCode) && (!string.IsNullOrEmpty(search) ? x.AcMunicipCode.StartsWith(search) || x.AcName.StartsWith(search) : true))
                    .OrderBy(o => o.AcMunicipCode)
                    .Take(TypeaheadHelper.MaxFilterTake);
        }

        /// <summary>
        /// Explicit interface implementations such as this one can only be called through
        /// IMunicipManager.
        /// </summary>
        THrSetMunicip IMunicipManager.GetById(string id)
        {
            // SingleOrDefault returns null for an unknown code and throws if several rows share
            // the code.
            return DbEntitySet.SingleOrDefault(x => x.AcMunicipCode == id);
        }

        THrSetMunicip IMunicipManager.GetByName(string name)
        {
            // With no ordering, duplicate names yield whichever matching row the database returns
            // first.
            return DbEntitySet.FirstOrDefault(x => x.AcName == name);
        }
    }
}
