/*
 * Declares account setting queries, either by free search text or by type.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	public interface IVHeSetAccountManager
	{
		IQueryable<VHeSetAccount> GetSetAccounts(string search);

		IQueryable<VHeSetAccount> GetSetAccountsByType(string type);
	}
}
