/*
 * Declares retrieval of the first contact of a subject by id.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	public interface IVHeSubjectContactManager
	{
		VHeSetSubjContacts GetSubjectFirstContact(string id);
	}
}
