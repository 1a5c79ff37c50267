/*
 * Picks one contact for a subject. The row must belong to that subject, have the active flag "T"
 * and a contact that is neither null nor empty. Among matches the lowest number wins, and null is
 * returned when none qualifies.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers;

public class VHeSubjectContactManager : GDPRManager<VHeSetSubjContacts>, IVHeSubjectContactManager
{
    public VHeSubjectContactManager(PantheonDbContext context) : base(context)
    {
    }

    VHeSetSubjContacts? IVHeSubjectContactManager.GetSubjectFirstContact(string id)
    {
        return DbEntitySet.OrderBy(o => o.AnNo).FirstOrDefault(x => x.AcSubject == id && x.AcActive == "T" && x.AcContact != null && x.AcContact != "");
    }
}
