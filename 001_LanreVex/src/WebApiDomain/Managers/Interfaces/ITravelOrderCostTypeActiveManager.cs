/*
 * Declares lookups of active travel-order cost types by document type, with or without a search
 * term, plus one type by number.
 */
using LanreVex.WebApiDomain.Models.TravelOrders;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	public interface ITravelOrderCostTypeActiveManager
	{
		IQueryable<VHrTrvlOtherCostTypeActive> GetByDocType(string docType, string searchTerm);

		VHrTrvlOtherCostTypeActive GetCostType(int anType, string docType);

		List<VHrTrvlOtherCostTypeActive> GetByDocType(string docType);
	}
}
