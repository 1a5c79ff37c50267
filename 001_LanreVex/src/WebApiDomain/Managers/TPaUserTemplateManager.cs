/*
 * Lists the form templates a user may pick for a form: the user's own templates plus those marked
 * public with "T".
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPaUserTemplateManager : BaseManager<TPaUserTemplate>, ITPaUserTemplateManager
    {
        public TPaUserTemplateManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Deferred query: a name that appears anywhere in AcFormName matches, and the results are
        /// ordered by AcName.
        /// </summary>
        public IQueryable<TPaUserTemplate> GetByFormName(string name, int userId) =>
            DbEntitySet.Where(x => (x.AnUserId == userId || x.AcPublicUse == "T") &&
                                   (x.AcFormName == name || x.AcFormName.Contains(name)))
                .OrderBy(o => o.AcName);
    }
}
