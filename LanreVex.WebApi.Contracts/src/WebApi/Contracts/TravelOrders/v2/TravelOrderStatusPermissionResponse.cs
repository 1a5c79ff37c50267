/*
 * Permissions for one travel order key: select, update and delete in general and as owner, plus
 * update when confirmed and the right to confirm.
 */
namespace LanreVex.WebApi.Contracts.TravelOrders.v2
{
    public class TravelOrderStatusPermissionResponse
    {
        public bool CanSelect { get; set; }
        public bool CanUpdate { get; set; }
        public bool CanDelete { get; set; }
        public bool CanOwnerSelect { get; set; }
        public bool CanOwnerUpdate { get; set; }
        public bool CanOwnerDelete { get; set; }
        public bool CanConfirmedUpdate { get; set; }
        public bool CanConfirm { get; set; }
        public string AcKey { get; set; }
    }
}
