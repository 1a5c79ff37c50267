/*
 * Serves the active "other cost" types for a travel document type, either as a filtered entity
 * query or as a list loaded from an SQL resource script.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.TravelOrders;
using LanreVex.WebApiDomain.Resources;

namespace LanreVex.WebApiDomain.Managers
{
    public class TravelOrderCostTypeActiveManager : BaseManager<VHrTrvlOtherCostTypeActive>, ITravelOrderCostTypeActiveManager
    {
        public TravelOrderCostTypeActiveManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<VHrTrvlOtherCostTypeActive> GetByDocType(string docType, string searchTerm)
        {
            // Deferred query: a null or empty searchTerm matches every name, otherwise the
            // lower-cased name must start with searchTerm; results are ordered by AnType.
            return DbEntitySet.Where(x => x.AcDocType.Equals(docType) && (string.IsNullOrEmpty(searchTerm) || x.AcName.ToLower().StartsWith(searchTerm))).OrderBy(o => o.AnType);
        }

        /// <summary>
        /// Calls the one-argument overload, so it runs the resource script, loads every row for the
        /// document type, then picks the first with a matching AnType in memory; null when none
        /// matches.
        /// </summary>
        public VHrTrvlOtherCostTypeActive GetCostType(int anType, string docType) => GetByDocType(docType).Where(x => x.AnType == anType).FirstOrDefault();

        public List<VHrTrvlOtherCostTypeActive> GetByDocType(string docType)
        {
            // The SQL text comes from an embedded resource, and docType is passed as a parameter
            // to it.
            var sql = SqlResourceHelper.GetResourceContent("TravelOrders.GetCostTypesByDocType");
            return SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("docType", docType)
                .ExecuteScript<VHrTrvlOtherCostTypeActive>()
                .ToList();
        }
    }
}
