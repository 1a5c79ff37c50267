using System;

namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// Cancelation of fiscal receipt on cash register.
    /// </summary>
    public class VPxPosxstorno
    {
        /// <summary>
        /// Full key (document type, number and year).
        /// </summary>
        public string AcKey { get; set; }
        /// <summary>
        /// Alternative key of the document (optional).
        /// </summary>
        public string AcKeyView { get; set; }
        /// <summary>
        /// Delivery date.
        /// </summary>
        public DateTime? AdDate { get; set; }
        /// <summary>
        /// VAT date.
        /// </summary>
        public DateTime? AdDateVat { get; set; }
        /// <summary>
        /// Buyer.
        /// </summary>
        public string AcReceiver { get; set; }
        /// <summary>
        /// Supplying worker.
        /// </summary>
        public string AcIssuer { get; set; }
        /// <summary>
        /// Cost department.
        /// </summary>
        public string AcDept { get; set; }
        /// <summary>
        /// For payment.
        /// </summary>
        public decimal AnForPay { get; set; }
        /// <summary>
        /// Without VAT.
        /// </summary>
        public decimal AnValue { get; set; }
        /// <summary>
        /// VAT value.
        /// </summary>
        public decimal AnVat { get; set; }
        /// <summary>
        /// Contact person.
        /// </summary>
        public string AcContactPrsn { get; set; }
        /// <summary>
        /// Document type.
        /// </summary>
        public string AcDocType { get; set; }
        /// <summary>
        /// Person responsible for the cost center.
        /// </summary>
        public string AcPrsn3 { get; set; }
    }
}
