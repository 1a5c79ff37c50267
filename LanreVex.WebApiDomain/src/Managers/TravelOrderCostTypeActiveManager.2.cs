/*
 * Looks up active other-cost types for travel orders by document type. The two-argument
 * GetByDocType filters the view with LINQ and sorts by type. The one-argument overload runs SQL
 * text loaded from the TravelOrders.GetCostTypesByDocType resource. GetCostType searches that
 * overload's list and returns null when no type matches.
 */
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.TravelOrders;
using LanreVex.WebApiDomain.Resources;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers;
public class TravelOrderCostTypeActiveManager : BaseManager<VHrTrvlOtherCostTypeActive>, ITravelOrderCostTypeActiveManager
{
	public TravelOrderCostTypeActiveManager(PantheonDbContext context) : base(context)
	{
	}

	public IQueryable<VHrTrvlOtherCostTypeActive> GetByDocType(string docType, string searchTerm)
	{
		// An empty or null search term keeps every row of the document type. Otherwise the name,
		// lowercased, must start with the term as given; the term itself is not lowercased.
		return DbEntitySet.Where(x => x.AcDocType.Equals(docType) &&
										(string.IsNullOrEmpty(searchTerm) ||
										x.AcName.ToLower().StartsWith(searchTerm)))
							.OrderBy(x => x.AnType);
	}

	public VHrTrvlOtherCostTypeActive? GetCostType(int anType, string docType)
	{
		// A single argument selects the resource-SQL overload, so the type is picked from the
		// returned list.
		return GetByDocType(docType).Where(x => x.AnType == anType).FirstOrDefault();
    }

	public List<VHrTrvlOtherCostTypeActive> GetByDocType(string docType)
	{
		string query = SqlResourceHelper.GetResourceContent("TravelOrders.GetCostTypesByDocType");

		return SpCall.WithContext(Context)
												.WithSql(query)
												.WithParameter("docType", docType)
												.ExecuteScript<VHrTrvlOtherCostTypeActive>().ToList();
	}
}
