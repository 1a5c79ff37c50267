/*
 * Declares a document listing for a travel order and an asynchronous attachment check.
 */
using LanreVex.WebApi.Contracts.TravelOrders.v2;
using LanreVex.WFApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface ITravelOrdersDocumentsV2Service
    {
        IEnumerable<TravelOrderDocumentData> GetTravelOrderDocuments(string acKey);

        /// <summary>
        /// Takes WFApiData auth and the file name along with the travel order key.
        /// </summary>
        Task<bool> TravelOrderHasAttachmentAsync(WFApiData auth, string acKey, string fileName);
    }
}
