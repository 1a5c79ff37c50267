/*
 * Adds fixed asset count items, reads a status string by qId, and offers an access check as a
 * bool.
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
