/*
 * Flags saying whether a travel order is confirmed, posted or blocked, whether it can be edited,
 * and whether it needs confirmation.
 */
namespace LanreVex.WebApi.Contracts.TravelOrders.v2
{
    public class TravelOrderEditPermissionResponse
    {
        public bool IsConfirmed { get; set; }
        public bool IsPosted { get; set; }
        public bool CanEdit { get; set; }
        public bool RequiresConfirmation { get; set; }
        public bool IsBlocked { get; set; }
    }
}
