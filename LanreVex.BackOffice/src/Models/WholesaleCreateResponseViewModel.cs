/*
 * Result of creating a wholesale document: its QId, AcKey, DocType, Reference and OrderForm, a
 * Success flag with Error text, and per-item create responses. QId is cased differently from Qid
 * on the form model.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class WholesaleCreateResponseViewModel
    {
        public int QId { get; set; }

        public string AcKey { get; set; }

        public string DocType { get; set; }

        public string Reference { get; set; }

        public string OrderForm { get; set; }

        public bool Success { get; set; }

        public string Error { get; set; }

        public List<InvoiceItemCreateDataResponse> ItemsCreateResponse { get; set; }
    }
}
