/*
 * Describes one event type by an integer id, a name, an account and a set of string-valued
 * settings, plus AnQId.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class THeSetEventType
    {
        public int AnEventTypeID { get; set; }
        public string AcName { get; set; }
        public string AcAcct { get; set; }
        public string AcRemark { get; set; }
        public string AcType { get; set; }
        public string AcCash { get; set; }
        public string AcCashDocType { get; set; }
        public string AcBankReconciliation { get; set; }
        public string AcMFUnique { get; set; }
        /// <summary>
        /// AnVisibleType is a string here, not a number, so code that reads it must compare text.
        /// </summary>
        public string AnVisibleType { get; set; }
        public int AnQId { get; set; }
        public string AcActive { get; set; }
    }
}
