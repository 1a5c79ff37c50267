/*
 * Lists a travel order's documents and checks whether any of them carries an attachment with a
 * given name. Documents come from the document manager. Attachments are fetched per document from
 * the document client, using each document's numeric id as text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Hosting;
using LanreVex.WebApi.Contracts.TravelOrders.v2;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient.Interfaces;

namespace LanreVex.WebApi.Services.v2.Implementations;

public class TravelOrdersDocumentsV2Service : ITravelOrdersDocumentsV2Service
{
    private readonly ITmnDocumentManager _tmnDocumentManager;
    private readonly IPAASApiDocumentClient _pAASApiDocumentClient;

    public TravelOrdersDocumentsV2Service(ITmnDocumentManager tmnDocumentManager, IPAASApiDocumentClient pAASApiDocumentClient)
    {
        _tmnDocumentManager = tmnDocumentManager;
        _pAASApiDocumentClient = pAASApiDocumentClient;
    }

    public IEnumerable<TravelOrderDocumentData> GetTravelOrderDocuments(string acKey)
    {
        var docs = _tmnDocumentManager.GetTravelOrderDocuments(acKey);

        // Select is deferred, so the mapping runs only when the caller enumerates the result. A
        // document without a clerk user gets an empty User.
        return docs.Select(
            doc => new TravelOrderDocumentData
            {
                Id = doc.AnQid,
                AcKey = doc.AcKey,
                AcKeyView = doc.AcKeyView,
                Date = doc.AdDate,
                User = doc.AnClerkUser != null ? doc.AnClerkUser.AcTitle : string.Empty
            }
        );
    }

    public async Task<bool> TravelOrderHasAttachmentAsync(WFApiData auth, string acKey, string fileName)
    {
        var documents = _tmnDocumentManager.GetTravelOrderDocuments(acKey);

        if (documents is null || !documents.Any())
        {
            return false;
        }

        // Documents are queried one at a time, in order, and the loop stops at the first exact,
        // case-sensitive name match. A null response or a null attachment list counts as no match.
        foreach (var document in documents)
        {
            var attachmentsResponse = await _pAASApiDocumentClient.GetDocumentAttachments(auth, document.AnQid.ToString());

            var attachments = attachmentsResponse?.Attachments;

            if (attachments != null)
            {
                if (attachments.Any(a => a.AttachmentName == fileName))
                {
                    return true;
                }
            }
        }

        return false;
    }

}
