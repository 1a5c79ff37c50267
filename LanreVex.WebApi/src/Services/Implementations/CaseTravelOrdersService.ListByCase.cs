/*
 * Lists the travel orders booked against one cost driver. Travel items with a matching AcCostDrv
 * supply the distinct order keys, the orders for those keys are loaded in one call, and each order
 * is mapped to a CaseTravelOrderDto. The result has one DTO per order that the manager returns,
 * even when many items share its key.
 */
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Services.Implementations
{
    public class CaseTravelOrdersService : ICaseTravelOrdersService
    {
        private readonly ITravelOrderManager _travelOrderManager;
        private readonly ITHrTrvlItemManager _tHrTrvlItemManager;
        private readonly IVpaSysParamManager _vpaSysParamManager;

        public CaseTravelOrdersService(ITravelOrderManager travelOrderManager, ITHrTrvlItemManager tHrTrvlItemManager, IVpaSysParamManager vpaSysParamManager)
        {
            _travelOrderManager = travelOrderManager;
            _tHrTrvlItemManager = tHrTrvlItemManager;
            _vpaSysParamManager = vpaSysParamManager;
        }

        public List<CaseTravelOrderDto> GetCaseTravelOrders(string costDrv)
        {
            // Items are matched on the exact AcCostDrv value, and ToList materializes the matches
            // so they can be checked and their keys read.
            var travelOrders = _tHrTrvlItemManager.Get(null)
                .Where(x => x.AcCostDrv == costDrv)
                .ToList();
            // Returning early means GetByListAcKeys is never called with an empty key list.
            if (!travelOrders.Any())
            {
                return new List<CaseTravelOrderDto>();
            }
            var acKeys = travelOrders.Select(x => x.AcKey).Distinct().ToList();
            var travelOrdersFilter = _travelOrderManager.GetByListAcKeys(acKeys).ToList();
            // Null name parts concatenate as empty strings, and Trim removes the leftover space,
            // so an empty name with surname "X" gives "X". When both places are empty, Destination
            // is "-". A null currency falls back to the system currency, which is read once per
            // such order. Only the exact value "T" counts as approved, and a null value gives an
            // amount of 0.
            return travelOrdersFilter.Select(to => new CaseTravelOrderDto
            {
                TravelOrderKey = to.AcKey,
                QId = 0, // VRwTrvl view doesn't have QId
                DocType = to.AcDocType,
                DocTypeName = to.AcDocType, // DocType is used as the name
                DateFrom = to.AdDateHourFromMin,
                DateTo = to.AdDateHourFromMax,
                Worker = to.AcWorker,
                WorkerName = (to.AcName + " " + to.AcSurname).Trim(),
                Purpose = "", // VRwTrvl view doesn't have Purpose field
                Destination = (to.AcPlaceStart + " - " + to.AcPlaceFinish).Trim(),
                TotalAmount = to.AnValue ?? 0,
                Currency = to.AcCurrency ?? _vpaSysParamManager.GetCurrency(),
                Status = to.AcStatus,
                IsApproved = to.AcApproved == "T",
                CostDrv = costDrv,
                Note = "", // VRwTrvl view doesn't have Note field
                DateCreated = to.AdDate
            }).ToList();
        }
    }
}
