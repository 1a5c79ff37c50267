/*
 * Builds a status lookup list from the pay-order status table, keeping only codes in
 * PayOrderStatusCode.AllStatuses, ordered by AnNo and projected to key and name pairs.
 */
namespace LanreVex.WebApiDomain.Managers
{
    using System.Linq;
    using System.Collections.Generic;
    using Models;
    using LanreVex.WebApi.Contracts;
    using LanreVex.WebApiDomain.Managers.Interfaces;

    public class TDePayOrderStatusManager : BaseManager<TDePayOrderStatus>, ITDePayOrderStatusManager
    {
        public TDePayOrderStatusManager(PantheonDbContext context) : base(context)
        {
        }

        public IEnumerable<LookupItemResponse> GetPayOrderStatuses()
        {
            // Distinct runs in memory after ToList and uses the default equality of
            // LookupItemResponse, so it drops repeated pairs only if that type defines value
            // equality.
            var data = DbEntitySet.Where(q => PayOrderStatusCode.AllStatuses.Contains(q.AcStatus))
                                  .OrderBy(o => o.AnNo)
                                  .Select(q => new LookupItemResponse
                                  {
                                      Key = q.AcStatus,
                                      Name = q.AcName
                                  })
                                  .ToList()
                                  .Distinct();
            return data;
        }
    }
}
