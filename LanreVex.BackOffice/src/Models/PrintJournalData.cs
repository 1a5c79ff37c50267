using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    /// <summary>The sections of a printed cash register journal that carry codes or logins.</summary>
    public class PrintJournalData
    {
        public List<PrintJournalPaymentData> PaymentData { get; set; }
        public List<PrintJournalPartnerData> PartnerData { get; set; }
        public List<PrintJournalOperatorData> OperatorData { get; set; }
    }

    public class PrintJournalPaymentData
    {
        public string payment_method { get; set; }
    }

    public class PrintJournalPartnerData
    {
        public string partner_name { get; set; }
    }

    public class PrintJournalOperatorData
    {
        public string user_name { get; set; }
    }
}
