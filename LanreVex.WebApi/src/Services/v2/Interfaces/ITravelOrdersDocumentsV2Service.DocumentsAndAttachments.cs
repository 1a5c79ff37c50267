/*
 * Reads documents for a travel order and checks asynchronously for an attachment.
 */
using LanreVex.WebApi.Contracts.TravelOrders.v2;
using LanreVex.WFApi.Contracts;
namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface ITravelOrdersDocumentsV2Service
    {
        IEnumerable<TravelOrderDocumentData> GetTravelOrderDocuments(string acKey);
        /// <summary>
        /// Needs WFApiData auth and a fileName besides the acKey, and must be awaited.
        /// </summary>
        Task<bool> TravelOrderHasAttachmentAsync(WFApiData auth, string acKey, string fileName);
    }
}
