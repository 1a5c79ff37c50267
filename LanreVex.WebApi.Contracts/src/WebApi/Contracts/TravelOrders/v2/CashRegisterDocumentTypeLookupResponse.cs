/*
 * Wraps the list of document types offered for cash register entries.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.TravelOrders.v2
{
    public class CashRegisterDocumentTypeLookupResponse
    {
        public List<LookupItemResponse> DocumentTypes { get; set; }
    }
}
