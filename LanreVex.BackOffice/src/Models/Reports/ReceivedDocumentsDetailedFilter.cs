/*
 * Received documents filter that adds optional partner and product ids as nullable integers.
 */
namespace LanreVex.BackOffice.Models.Reports
{
    public class ReceivedDocumentsDetailedFilter : IssuedBillsFilterModel
    {
        public int? PartnerId { get; set; }
        public int? ProductId { get; set; }
    }
}
