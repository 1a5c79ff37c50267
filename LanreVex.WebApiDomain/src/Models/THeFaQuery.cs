/*
 * Flat row with an AnQid, inventory number, type, vehicle registration and support fields,
 * quantity and acquisition amount, optional acquisition and activation dates, and a type spec code
 * with its name; it has no navigation properties.
 */
#nullable disable
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class THeFaQuery
    {
        public int AnQid { get; set; }
        public string AcInventNum { get; set; }
        public string AcType { get; set; }
        public string AcCompanyCar { get; set; }
        public string AcName { get; set; }
        public string AcCarRegNo { get; set; }
        public string AcSuppCarRegNo { get; set; }
        public string AcSupportVehicle { get; set; }
        public string AcNote { get; set; }
        public string AcActive { get; set; }
        public string AcInsertedFrom { get; set; }
        public string AcSetOf { get; set; }
        public decimal AnQty { get; set; }
        public decimal AnAmountAcq { get; set; }
        public DateTime? AdDateOfAcq { get; set; }
        public DateTime? AdDateOfActivat { get; set; }
        /// <summary>
        /// Unlike most models here, the Ins/Chg times and users are non-nullable, so they always
        /// hold a value; a new instance starts them at DateTime.MinValue and 0.
        /// </summary>
        public DateTime AdTimeIns { get; set; }
        public DateTime AdTimeChg { get; set; }
        public int AnUserIns { get; set; }
        public int AnUserChg { get; set; }
        public string AcTypeSpec { get; set; }
        public string AcTypeSpecName { get; set; }
    }
}
