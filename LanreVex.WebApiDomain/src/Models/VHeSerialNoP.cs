/*
 * Holds one serial-number line keyed by AcKey and AnNo, with quantity, package and due-date data
 * as plain properties. There is no validation or logic, so any consistency between AnQty and
 * AnPackQty rests with the code that fills it.
 */
using Microsoft.EntityFrameworkCore;
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class VHeSerialNoP
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public string AcType { get; set; }
        public string AcSerialNo { get; set; }
        public string AcIdent { get; set; }
        public string AcPackage { get; set; }
        public decimal AnQty { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public int? AnUserChg { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public string AcSnwotype { get; set; }
        public int? AnSeqNo { get; set; }
        public decimal? AnPackQty { get; set; }
        /// <summary>
        /// Unlike AdDateDueFree this date is non-nullable, so an instance that never had it set
        /// holds DateTime.MinValue rather than null.
        /// </summary>
        public DateTime AdDateDue { get; set; }
        public DateTime? AdDateDueFree { get; set; }
    }
}
