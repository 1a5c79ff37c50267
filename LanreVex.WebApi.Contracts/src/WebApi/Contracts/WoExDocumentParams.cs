/*
 * Parameters for a document: key strings, ident, subject, doc type, integer fields and a parent
 * key, with no logic.
 */
namespace LanreVex.WebApi.Contracts
{
    public class WoExDocumentParams
    {
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public string Ident { get; set; }
        public string Subject { get; set; }
        public string DocType { get; set; }
        public int QId { get; set; }
        public string No { get; set; }
        public int CId { get; set; }
        public string ParentAcKey { get; set; }
        public int ClassificationId { get; set; }
    }
}
