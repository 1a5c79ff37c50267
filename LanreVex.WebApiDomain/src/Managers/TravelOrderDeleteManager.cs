/*
 * Tells a caller which conditions hold for a travel order before deletion: whether it is posted,
 * confirmed, in cash flow or in a pay order. CheckDeleteStatus runs four SQL script resources
 * through GetResult, each with the same order key, and turns each result into one flag of the
 * response. The scripts are independent, so their order does not affect the flags.
 */
using System.Linq;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Resources;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers
{
    public class TravelOrderDeleteManager : BaseManager<TravelOrderDeleteStatus>, ITravelOrderDeleteManager
    {
        public TravelOrderDeleteManager(PantheonDbContext context) : base(context)
        {
        }

        public TravelOrderDeleteResponse CheckDeleteStatus(string acKey)
        {
            var isPosted = false;
            var isConfirmed = false;
            var isCashFlow = false;
            var isPayOrder = false;

            // Posted, cash flow and pay order become true whenever their script returns any row at
            // all.
            if (this.GetResult(acKey, "TravelOrders.CheckIsPosted") != null)
            {
                isPosted = true;
            }

            var confrmResult = this.GetResult(acKey, "TravelOrders.CheckIsConfirmed");
                
            // Confirmed needs more than a row: its acConfrm must also equal "T".
            if (confrmResult != null && confrmResult.acConfrm == "T")
            {
                isConfirmed = true;
            }
            
            if (this.GetResult(acKey, "TravelOrders.CheckIsCashFlow") != null)
            {
                isCashFlow = true;
            }

            if (this.GetResult(acKey, "TravelOrders.CheckIsPayOrder") != null)
            {
                isPayOrder = true;
            }

            return new TravelOrderDeleteResponse()
            {
                IsPosted = isPosted,
                IsConfirmed = isConfirmed,
                IsCashFlow = isCashFlow,
                IsPayOrder = isPayOrder,
            };
        }

        /// <summary>
        /// Loads the named script, runs it with acKey and returns its first row, or null when there
        /// is none.
        /// </summary>
        private TravelOrderDeleteStatus GetResult(string acKey, string sqlResourceName)
        {
            var sql = SqlResourceHelper.GetResourceContent(sqlResourceName);

            return SpCall.WithContext(Context)
                          .WithSql(sql)
                          .WithParameter("acKey", acKey)
                          .ExecuteScript<TravelOrderDeleteStatus>().FirstOrDefault();
        }
    }
}
