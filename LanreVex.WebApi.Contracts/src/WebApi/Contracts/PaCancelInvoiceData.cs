/*
 * Holds a document header: key and display key, optional document and VAT dates, parties,
 * department, contact, document type and three decimal amounts. The amounts read as zero when
 * unset, while either date can be null.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaCancelInvoiceData
    {
        public string AcKey { get; set; }

        public string AcKeyView { get; set; }

        public DateTime? AdDate { get; set; }

        public DateTime? AdDateVat { get; set; }

        public string AcReceiver { get; set; }

        public string AcIssuer { get; set; }

        public string AcConsignee { get; set; }

        public string AcDept { get; set; }

        public decimal AnForPay { get; set; }

        public decimal AnValue { get; set; }

        public decimal AnVat { get; set; }

        public string AcContactPrsn { get; set; }

        public string AcDocType { get; set; }

        public string AcPrsn3 { get; set; }
    }
}
