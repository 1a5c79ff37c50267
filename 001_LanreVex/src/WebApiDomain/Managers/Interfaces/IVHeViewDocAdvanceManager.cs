/*
 * Declares document advance queries by key: matching rows, advance payment cancellations, and all
 * rows for a where-key.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	public interface IVHeViewDocAdvanceManager
	{
		IQueryable<VHeViewDocAdvance> GetByAcWhereKey(string acKey);
		IQueryable<VHeViewDocAdvance> GetAdvancePaymentCancelByAcKey(string acKey);
		IQueryable<VHeViewDocAdvance> GetAllByAcWhereKey(string acWhereKey);
	}
}
