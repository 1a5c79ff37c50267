/*
 * Holds a document type, an optional target date and a target key.
 */
namespace LanreVex.WebApi.Contracts
{
    public class CashRegCreate
    {
        public string DocType { get; set; }
        public System.DateTime? DateTo { get; set; }
        public string AcKeyTo { get; set; }
    }
}
