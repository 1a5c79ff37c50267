/*
 * Declares a batch edit that applies a set of travel expense type rows per document type.
 */
using System.Collections.Generic;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces
{
	public interface ITHRSetDocTypeTrvlExpManager
	{
		void EditNewExpenseTypes(IEnumerable<tHRSetDocTypeTrvlExp> expense);
	}
}
