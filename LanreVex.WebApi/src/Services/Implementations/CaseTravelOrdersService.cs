/*
 * Builds travel order rows for one cost driver. It loads the travel items, then fetches their
 * parent travel orders and the expense totals for each line in one batch each, keyed by the items'
 * distinct AcKeys. Each item becomes one DTO, with order-level fields taken from the parent when
 * it is found and empty strings or null otherwise.
 */
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces;

namespace LanreVex.WebApi.Services.Implementations
{
    /// <summary>
    /// Case travel orders service
    /// </summary>
    public class CaseTravelOrdersService : ICaseTravelOrdersService
    {
        private readonly ITravelOrderManager _travelOrderManager;
        private readonly ITHrTrvlItemManager _tHrTrvlItemManager;
        private readonly IVpaSysParamManager _vpaSysParamManager;

        public CaseTravelOrdersService(
            ITravelOrderManager travelOrderManager,
            ITHrTrvlItemManager tHrTrvlItemManager,
            IVpaSysParamManager vpaSysParamManager)
        {
            _travelOrderManager = travelOrderManager;
            _tHrTrvlItemManager = tHrTrvlItemManager;
            _vpaSysParamManager = vpaSysParamManager;
        }

        /// <summary>
        /// Gets travel orders (THrTrvlItem) for the specified cost driver
        /// </summary>
        public List<CaseTravelOrderDto> GetCaseTravelOrders(string costDrv)
        {
            var items = _tHrTrvlItemManager.GetByCostDrv(costDrv).ToList();

            // Returning early avoids issuing both key lookups with an empty key list.
            if (!items.Any())
                return new List<CaseTravelOrderDto>();

            var acKeys = items.Select(x => x.AcKey).Distinct().ToList();
            // ToDictionary throws if the manager returns two orders with the same AcKey.
            var travelOrders = _travelOrderManager.GetByListAcKeys(acKeys)
                .ToDictionary(x => x.AcKey);

            // Totals are keyed by order key and line number, so each item gets its own line total
            // rather than an order total.
            var expenseMap = _tHrTrvlItemManager.GetExpensesByKeys(acKeys);

            return items.Select(item =>
            {
                // A missing order leaves travelOrder null, and a missing expense leaves
                // totalAmount at its type's default.
                travelOrders.TryGetValue(item.AcKey, out var travelOrder);
                expenseMap.TryGetValue((item.AcKey, item.AnNo), out var totalAmount);

                // WorkerName trims the joined name, so name "A" with a null surname gives "A".
                // Currency prefers the item, then the order, and calls the system currency lookup
                // only when both are null. IsApproved is true only for the exact value "T".
                return new CaseTravelOrderDto
                {
                    TravelOrderKey = item.AcKey,
                    QId = 0,
                    DocType = travelOrder?.AcDocType ?? "",
                    DocTypeName = travelOrder?.AcDocType ?? "",
                    DateFrom = item.AdDateHourFrom,
                    DateTo = item.AdDateHourTo,
                    Worker = travelOrder?.AcWorker ?? "",
                    WorkerName = travelOrder != null
                        ? $"{travelOrder.AcName} {travelOrder.AcSurname}".Trim()
                        : "",
                    Purpose = item.AcOrder ?? "",
                    Destination = item.AcSubject ?? "",
                    TotalAmount = totalAmount,
                    Currency = item.AcCurrency ?? travelOrder?.AcCurrency ?? _vpaSysParamManager.GetCurrency(),
                    Status = travelOrder?.AcStatus ?? "",
                    IsApproved = travelOrder?.AcApproved == "T",
                    CostDrv = costDrv,
                    Note = "",
                    DateCreated = travelOrder?.AdDate
                };
            }).ToList();
        }
    }
}
