/*
 * Links an AcKey to an AcLnkKey, with document type, status, optional date and separate AmountDoc
 * and AmountMove decimals.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class PaLinkDocResult
    {
        public string AcKey { get; set; }
        public string AcDocType { get; set; }
        public decimal AmountDoc { get; set; }
        public decimal AmountMove { get; set; }
        public string AcLnkKey { get; set; }
        public string AcStatus { get; set; }
        public DateTime? AdDate { get; set; }
    }
}
