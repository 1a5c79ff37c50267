/*
 * Exposes one lookup of a subject's first contact over the VHeSetSubjContacts set.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHeSubjectContactManager : GDPRManager<VHeSetSubjContacts>, IVHeSubjectContactManager
    {
        public VHeSubjectContactManager(PantheonDbContext context) : base(context)
        {
        }

        VHeSetSubjContacts IVHeSubjectContactManager.GetSubjectFirstContact(string id)
        {
            // Returns the row with the lowest AnNo among the subject's rows with AcActive "T" and
            // a non-empty AcContact, or null when none match.
            return DbEntitySet.OrderBy(o => o.AnNo).FirstOrDefault(x => x.AcSubject == id && x.AcActive == "T" && !string.IsNullOrEmpty(x.AcContact));
        }
    }
}
