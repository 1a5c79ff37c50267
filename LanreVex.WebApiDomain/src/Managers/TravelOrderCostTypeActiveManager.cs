/*
 * Looks up active travel-order cost types for a document type, either as a composable query with
 * an optional name-prefix search or as a list returned by a SQL script resource. GetCostType
 * builds on the list form, so its type filter runs in memory after the script returns.
 */
using Newtonsoft.Json.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.TravelOrders;
using LanreVex.WebApiDomain.Resources;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class TravelOrderCostTypeActiveManager : BaseManager<VHrTrvlOtherCostTypeActive>, ITravelOrderCostTypeActiveManager
    {
        public TravelOrderCostTypeActiveManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<VHrTrvlOtherCostTypeActive> GetByDocType(string docType, string searchTerm)
        {
            // A null or empty search term keeps every cost type of the document type; otherwise
            // the lower-cased AcName must start with the term as given. Results are ordered by
            // AnType.
            return DbEntitySet.Where(x => x.AcDocType.Equals(docType) && (string.IsNullOrEmpty(searchTerm) || x.AcName.ToLower().StartsWith(searchTerm))).OrderBy(x => x.AnType);
        }

        public VHrTrvlOtherCostTypeActive GetCostType(int anType, string docType)
        {
            return GetByDocType(docType).Where(x => x.AnType == anType).FirstOrDefault();
        }

        public List<VHrTrvlOtherCostTypeActive> GetByDocType(string docType)
        {
            var costTypesSql = SqlResourceHelper.GetResourceContent("TravelOrders.GetCostTypesByDocType");
            return Helpers.SpCall.WithContext(Context)
                .WithSql(costTypesSql)
                .WithParameter("docType", docType)
                .ExecuteScript<VHrTrvlOtherCostTypeActive>().ToList();
        }
    }
}
