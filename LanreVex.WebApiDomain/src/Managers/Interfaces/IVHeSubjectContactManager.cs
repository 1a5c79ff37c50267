/*
 * Returns a single VHeSetSubjContacts record for a subject id, named as that subject's first
 * contact.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHeSubjectContactManager
    {
        VHeSetSubjContacts GetSubjectFirstContact(string id);
    }
}
