/*
 * Runs the embedded SQL resource PayOrders.GetOurAccounts through SpCall, reads the rows as
 * LHePayOrderOPBank and maps them to PayOrderBankAccountResponse models. GetOurAccounts wraps that
 * list in a PagedResult, while GetBankAccounts returns the same list directly.
 */
namespace LanreVex.WebApiDomain.Managers
{
    using System.Linq;
    using System.Collections.Generic;
    using Extensions.Entities;
    using Helpers;
    using Models;
    using LanreVex.WebApi.Contracts;
    using Resources;
    using WebApiDomain.Managers.Interfaces;

    public class LHePayOrderOPBankManager : BaseManager<LHePayOrderOPBank>, ILHePayOrderOPBankManager
    {
        public LHePayOrderOPBankManager(PantheonDbContext context) : base(context)
        {
        }

        public PagedResult<PayOrderBankAccountResponse> GetOurAccounts()
        {
            var sql = SqlResourceHelper.GetResourceContent("PayOrders.GetOurAccounts");
            var data = SpCall.WithContext(Context)
                .WithSql(sql)
                .Execute<LHePayOrderOPBank>()
                .ToResponseModels();

            return new PagedResult<PayOrderBankAccountResponse>
            {
                TotalItems = data.Count(),
                Items = data
            };
        }

        public IEnumerable<PayOrderBankAccountResponse> GetBankAccounts()
        {
            var sql = SqlResourceHelper.GetResourceContent("PayOrders.GetOurAccounts");
            var data = SpCall.WithContext(Context)
                .WithSql(sql)
                .Execute<LHePayOrderOPBank>()
                .ToResponseModels();

            return data;
        }
    }
}
