/*
 * Describes one event type with a name, account, remark, type and cash settings. It holds two
 * integer ids, AnEventTypeID and AnQId, and an active flag stored as a string.
 */
namespace LanreVex.WebApiDomain.Models
{
    public partial class THeSetEventType
    {
        public int AnEventTypeID { get; set; }
        public string? AcName { get; set; }
        public string? AcAcct { get; set; }
        public string? AcRemark { get; set; }
        public string? AcType { get; set; }
        public string? AcCash { get; set; }
        public string? AcCashDocType { get; set; }
        public string? AcBankReconciliation { get; set; }
        public string? AcMFUnique { get; set; }
        public string? AnVisibleType { get; set; }
        public int AnQId { get; set; }
        public string AcActive { get; set; } = null!;
    }
}
