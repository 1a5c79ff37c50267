/*
 * Declares queries for travel-order expense types: active or all per document type, lookup items
 * by search term and filter, and one type by number.
 */
namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	using LanreVex.WebApi.Contracts;
	using LanreVex.WebApiDomain.Models;
	using System.Linq;


	public interface ITravelOrderExpenseTypeManager
	{
		IQueryable<VHrSetDocTypeTrvlExpAdd> GetActive(string docType);
		IQueryable<VHrSetDocTypeTrvlExpAdd> GetAll(string docType);
		IQueryable<VHrSetDocTypeTrvlExpAdd> GetLookupItems(string searchTerm, string filterBy);
		VHrSetDocTypeTrvlExpAdd GetByType(string docType, int type);
	}
}
