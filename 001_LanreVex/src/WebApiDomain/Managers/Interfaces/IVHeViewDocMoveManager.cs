/*
 * Declares document move queries by one key, or by that key plus a where-key.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	public interface IVHeViewDocMoveManager
	{
		IQueryable<VHeViewDocMove> GetByWhereKey(string ackey);
		IQueryable<VHeViewDocMove> GetByWhereAndAcKey(string ackey, string acWhereKey);



	}
}
