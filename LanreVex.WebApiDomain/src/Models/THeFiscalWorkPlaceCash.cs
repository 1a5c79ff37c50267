/*
 * Cash row for a work place, identified by AnQid, with a nullable decimal amount, operation code,
 * AcFcdc string, timestamp and subsequent-delivery type; AcWorkPlace has no navigation.
 */
#nullable disable
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class THeFiscalWorkPlaceCash
    {
        public int AnQid { get; set; }
        public string AcWorkPlace { get; set; }
        public decimal? AnAmount { get; set; }
        public string AcOperation { get; set; }
        public string AcFcdc { get; set; }
        public DateTime? AdDateTime { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public string AcSubseqDelivType { get; set; }
    }
}
