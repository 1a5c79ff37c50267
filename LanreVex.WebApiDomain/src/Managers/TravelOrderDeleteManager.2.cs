/*
 * Works out four status flags for a travel order key: posted, confirmed, cash flow and pay order.
 * It runs one embedded SQL script per flag through GetResult, one after another on the same
 * context, and packs the answers into a TravelOrderDeleteResponse.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// Travel order manager to chack document status before deleting it
    /// </summary>
    public class TravelOrderDeleteManager : BaseManager<TravelOrderDeleteStatus>, ITravelOrderDeleteManager
    {
        public TravelOrderDeleteManager(PantheonDbContext context)
            : base(context)
        {

        }

        /// <summary>
        /// Checks document statuses (is posted, is confirmed, is cash flow, is in payment) before deleting travel order
        /// </summary>
        /// <param name="acKey"></param>
        /// <returns></returns>
        public TravelOrderDeleteResponse CheckDeleteStatus(string acKey)
        {
            // All four flags start false, so a script that returns no row leaves its flag false.
            var isPosted = false;
            var isConfirmed = false;
            var isCashFlow = false;
            var isPayOrder = false;

            // For posted, cash flow and pay order, any returned row sets the flag, whatever its
            // contents.
            var isPostedSql = GetResult(acKey, "TravelOrders.CheckIsPosted");
            if (isPostedSql != null)
            {
                isPosted = true;
            }

            var isConfirmedSql = GetResult(acKey, "TravelOrders.CheckIsConfirmed");
            // Confirmation needs more than a row: acConfrm must also equal "T", so a row with "F"
            // or null leaves the flag false.
            if (isConfirmedSql != null && isConfirmedSql.acConfrm == "T")
            {
                isConfirmed = true;
            }

            var isCashFlowSql = GetResult(acKey, "TravelOrders.CheckIsCashFlow");
            if (isCashFlowSql != null)
            {
                isCashFlow = true;
            }

            var isPayOrderSql = GetResult(acKey, "TravelOrders.CheckIsPayOrder");
            if (isPayOrderSql != null)
            {
                isPayOrder = true;
            }

            return new TravelOrderDeleteResponse()
            {
                IsPosted = isPosted,
                IsConfirmed = isConfirmed,
                IsCashFlow = isCashFlow,
                IsPayOrder = isPayOrder
            };
        }

        /// <summary>
        /// Loads the named script from resources and runs it with acKey as its only parameter.
        /// Returns the first row mapped to TravelOrderDeleteStatus, or null when there is none.
        /// </summary>
        private TravelOrderDeleteStatus? GetResult(string acKey, string sqlResourceName)
        {
            string sql = SqlResourceHelper.GetResourceContent(sqlResourceName);
            return SpCall.WithContext(base.Context)
                .WithSql(sql)
                .WithParameter("acKey", acKey)
                .ExecuteScript<TravelOrderDeleteStatus>()
                .FirstOrDefault();
        }
    }
}
