/*
 * Carries a partial invoice cancellation request: the document keys involved, string option flags,
 * the correction, document and cancel types, whether to cancel cash, and the lists of idents and
 * serial numbers to cancel.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class PartialCancelInvoice
    {
        public string AcKey { get; set; }

        public string CancelFromAcKey { get; set; }

        public string CreateNewDoc { get; set; }

        public string TransferDoc1 { get; set; }

        public string TransferDoc2 { get; set; }

        public string DeleteConnections { get; set; }

        public string CorrType { get; set; }

        public string DocType { get; set; }

        public string CancelType { get; set; }

        public bool CancelCash { get; set; }

        public List<PartialCancelInvoiceIdent> PartialIdents { get; set; }

        public List<PartialCancelInvoiceIdent> PartialSerialNumbers { get; set; }
    }
}
