/*
 * Checks four states of a travel order document and returns them as flags in a
 * TravelOrderDeleteResponse. CheckDeleteStatus runs four embedded SQL scripts one after another
 * through the shared GetResult helper, passing the document key to each. Any returned row sets the
 * posted, cash flow and pay order flags, while the confirmed flag also requires the row's acConfrm
 * to equal "T".
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class TravelOrderDeleteManager
        : BaseManager<TravelOrderDeleteStatus>, ITravelOrderDeleteManager
    {
        public TravelOrderDeleteManager(PantheonDbContext context) : base(context)
        {
        }

        public TravelOrderDeleteResponse CheckDeleteStatus(string acKey)
        {
            bool isPosted = false;
            bool isConfirmed = false;
            bool isCashFlow = false;
            bool isPayOrder = false;

            var posted = GetResult(acKey, "TravelOrders.CheckIsPosted");
            if (posted != null) isPosted = true;

            var confirmed = GetResult(acKey, "TravelOrders.CheckIsConfirmed");
            // A confirmation row whose acConfrm is "F" or null leaves the flag false, because only
            // the exact text "T" counts.
            if (confirmed != null && confirmed.acConfrm == "T") isConfirmed = true;

            var cashFlow = GetResult(acKey, "TravelOrders.CheckIsCashFlow");
            if (cashFlow != null) isCashFlow = true;

            var payOrder = GetResult(acKey, "TravelOrders.CheckIsPayOrder");
            if (payOrder != null) isPayOrder = true;

            return new TravelOrderDeleteResponse()
            {
                IsPosted = isPosted,
                IsConfirmed = isConfirmed,
                IsCashFlow = isCashFlow,
                IsPayOrder = isPayOrder
            };
        }

        /// <summary>
        /// Loads the named script, runs it with the key bound as acKey, and returns the first row
        /// mapped to TravelOrderDeleteStatus, or null when no rows come back. The four checks
        /// differ only in the resource name they pass in.
        /// </summary>
        private TravelOrderDeleteStatus GetResult(string acKey, string sqlResourceName)
        {
            string sqlScript = SqlResourceHelper.GetResourceContent(sqlResourceName);

            var result = SpCall
                .WithContext(Context)
                    .WithSql(sqlScript)
                        .WithParameter("acKey", acKey)
                    .ExecuteScript<TravelOrderDeleteStatus>();

            return result.FirstOrDefault();
        }
    }
}
