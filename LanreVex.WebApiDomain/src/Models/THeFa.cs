/*
 * Holds one record keyed by AnQid, with inventory number, type, registration numbers, quantity,
 * acquisition amount and dates as plain settable properties. Yes/no states such as AcCompanyCar,
 * AcIsRented and AcActive are strings, not booleans. The acquisition and activation dates are
 * nullable, while the insert and change timestamps are required.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class THeFa
    {
        public int AnQid { get; set; }
        public string AcInventNum { get; set; }
        public string AcType { get; set; }
        public string AcCompanyCar { get; set; }
        public string AcIsRented { get; set; }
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
        public DateTime? AdDateActivation { get; set; }
        public DateTime? AdDateOfActivat { get; set; }
        public DateTime AdTimeIns { get; set; }
        public DateTime AdTimeChg { get; set; }
        public int AnUserIns { get; set; }
        public int AnUserChg { get; set; }
        public string AcTypeSpec { get; set; }
        /// <summary>
        /// Raw bytes; no image format is fixed here.
        /// </summary>
        public byte[] AbIcon { get; set; }
        public string AcInventNumID { get; set; }
    }
}
