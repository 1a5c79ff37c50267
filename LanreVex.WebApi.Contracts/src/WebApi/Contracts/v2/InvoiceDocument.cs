/*
 * Record tying AcKey and its view form to MoveQid, DocumentQid and DocumentAcKey, with a User
 * string and a non-nullable Date.
 */
using System;

namespace LanreVex.WebApi.Contracts.v2
{
    public class InvoiceDocument
    {
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public string User { get; set; }
        public int MoveQid { get; set; }
        public int DocumentQid { get; set; }
        public string DocumentAcKey { get; set; }
        public DateTime Date { get; set; }
    }
}
