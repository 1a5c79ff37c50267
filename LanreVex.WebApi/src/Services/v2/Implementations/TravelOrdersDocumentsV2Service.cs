/*
 * Lists a travel order's documents and checks whether any of them carries an attachment with a
 * given file name. It combines the document manager's records with the attachment client.
 */
using LanreVex.WebApi.Contracts.TravelOrders.v2;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient.Interfaces;

namespace LanreVex.WebApi.Services.v2.Implementations
{
    public class TravelOrdersDocumentsV2Service : ITravelOrdersDocumentsV2Service
    {
        private readonly ITmnDocumentManager _tmnDocumentManager;
        private readonly IPAASApiDocumentClient _pAASApiDocumentClient;

        public TravelOrdersDocumentsV2Service(
            ITmnDocumentManager tmnDocumentManager,
            IPAASApiDocumentClient pAASApiDocumentClient)
        {
            _tmnDocumentManager = tmnDocumentManager;
            _pAASApiDocumentClient = pAASApiDocumentClient;
        }

        /// <summary>
        /// The Select is lazy, so the mapping runs each time the result is enumerated. A missing
        /// clerk gives an empty User, and a missing status record falls back to the raw status
        /// code.
        /// </summary>
        public IEnumerable<TravelOrderDocumentData> GetTravelOrderDocuments(string acKey)
        {
            var docs = _tmnDocumentManager.GetAllTravelOrderDocuments(acKey);

            return docs.Select(doc => new TravelOrderDocumentData
            {
                Id = doc.AnQid,
                AcKey = doc.AcKey,
                AcKeyView = doc.AcKeyView,
                Date = doc.AdDate,
                User = doc.AnClerkUser != null ? doc.AnClerkUser.AcTitle : string.Empty,
                Status = doc.AcStatus,
                StatusName = doc.AcStatusNavigation != null ? doc.AcStatusNavigation.AcName : doc.AcStatus,
                IsDeleted = doc.AcDeleted == "T"
            });
        }

        /// <summary>
        /// Checks documents one at a time, with one remote call each, and stops at the first exact,
        /// case-sensitive name match. No documents, or no document with that attachment, gives
        /// false.
        /// </summary>
        public async Task<bool> TravelOrderHasAttachmentAsync(WFApiData auth, string acKey, string fileName)
        {
            var documents = _tmnDocumentManager.GetTravelOrderDocuments(acKey);
            if (documents == null || !documents.Any())
                return false;

            foreach (var doc in documents)
            {
                // The document's AnQid, as text, identifies it to the attachment service.
                var attachmentResponse = await _pAASApiDocumentClient.GetDocumentAttachments(auth, doc.AnQid.ToString());

                if (attachmentResponse?.Attachments != null &&
                    attachmentResponse.Attachments.Any(a => a.AttachmentName == fileName))
                    return true;
            }

            return false;
        }
    }
}
