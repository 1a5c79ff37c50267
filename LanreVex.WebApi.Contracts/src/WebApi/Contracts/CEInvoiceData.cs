/*
 * Carries one record of electronic-invoice export data as plain settable properties with no
 * behaviour of its own; the two identifiers are ints and every other field except the two dates is
 * a string.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class CEInvoiceData
    {
        public int QId { get; set; }

        public int MoveQId { get; set; }

        public string AcKey { get; set; }

        public string EInvoiceExportType { get; set; }

        /// <summary>
        /// Both range dates are nullable, so either bound may be absent.
        /// </summary>
        public DateTime? CNDateFrom { get; set; }

        public DateTime? CNDateTo { get; set; }

        public string OriginatorDocRef { get; set; }

        public string OrderRef { get; set; }

        public string ProjectRef { get; set; }

        public string ContractRef { get; set; }

        public string RotationNumber { get; set; }

        public string ObjectNo { get; set; }

        public string DespatchDocRef { get; set; }

        public string BnkAcctNo { get; set; }
    }
}
