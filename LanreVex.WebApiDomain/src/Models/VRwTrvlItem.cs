/*
 * One item of a travel document, identified by AcKey and AnNo, with node, purpose, kilometres,
 * price per km, mileage, time span, anKMCounterBefore and anKMCounterAfter, address, return note,
 * subject, cost driver, department and car registration. Only AnNo is a required number; the rest
 * may be null.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class VRwTrvlItem
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public string AcNode { get; set; }
        public string AcPurpose { get; set; }
        public int? AnKm { get; set; }
        public decimal? AnPriceKm { get; set; }
        public decimal? AnMileage { get; set; }
        public DateTime? AdDateHourFrom { get; set; }
        public DateTime? AdDateHourTo { get; set; }
        public int? anKMCounterBefore { get; set; }
        public int? anKMCounterAfter { get; set; }
        public string AcPost { get; set; }
        public string AcCity { get; set; }
        public string AcCountry { get; set; }
        public string AcRetNote { get; set; }
        public string acSubject { get; set; }
        public string acCostDrv { get; set; }
        public string acDept { get; set; }
        public string AcCarRegNo { get; set; }
    }
}
