/*
 * Holds one serial-number or package entry of an order line, keyed by AcKey and AnNo. It also
 * records a reserved quantity and a reserved flag, and has no navigation properties.
 */
using LanreVex.WebApiDomain.Models;
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class THeOrderItemSerialNo
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public string AcType { get; set; }
        public string AcSnwotype { get; set; }
        public string AcSerialNo { get; set; }
        public string AcIdent { get; set; }
        public string AcPackage { get; set; }
        public decimal AnQty { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public int? AnUserChg { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public decimal? AnPackQty { get; set; }
        /// <summary>
        /// AdDateDue is non-nullable and reads DateTime.MinValue when not set.
        /// </summary>
        public DateTime AdDateDue { get; set; }
        public int AnQid { get; set; }
        /// <summary>
        /// AnReserved and AcIsReserved are stored separately. Setting one does not change the
        /// other.
        /// </summary>
        public decimal AnReserved { get; set; }
        public string AcIsReserved { get; set; }
    }
}
