/*
 * Declares one query returning a subject's bank rows filtered by type.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	public interface IVHeSetSubjBankManager
	{
		IQueryable<VHeSetSubjBank> GetSubjectBanks(string subjectId, string type);
	}
}
