/*
 * Holds one delivery-method record with a name, a transport value and two separate active flags.
 */
using LanreVex.WebApiDomain.Models;
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class THeSetDelMet
    {
        public string AcDelivery { get; set; }
        public string AcName { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        /// <summary>
        /// AcAtactive and AcActive are independent string flags. Neither is derived from the other.
        /// </summary>
        public string AcAtactive { get; set; }
        public string AcTransport { get; set; }
        public string AcActive { get; set; }
        public int AnQid { get; set; }
    }
}
