/*
 * Pairs a document type and a warehouse with an AnQid.
 */
namespace LanreVex.BackOffice.Models
{
    public class DocTypePrChViewModel
    {
        public int AnQid { get; set; }
        public string DocType { get; set; }
        public string Warehouse { get; set; }
    }
}
