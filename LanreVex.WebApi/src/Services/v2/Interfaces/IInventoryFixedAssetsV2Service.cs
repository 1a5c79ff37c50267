/*
 * Declares adding an inventory fixed-asset item, reading a status string by qId, and an access
 * check.
 */
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface IInventoryFixedAssetsV2Service
    {
        THeFacountItem AddItem(InventoryFixedAssetsItemAddV2 dto);

        string Status(int qId);

        bool CanAccess();
    }
}
