/*
 * Received documents filter that adds optional user and partner ids as nullable integers.
 */
namespace LanreVex.BackOffice.Models.Reports
{
    public class ReceivedDocumentsFilter : IssuedBillsFilterModel
    {
        public int? UserId { get; set; }
        public int? PartnerId { get; set; }
    }
}
