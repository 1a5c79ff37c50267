/*
 * Describes one numbered column for a panel's web display: column type, label and value with their
 * titles, color as RGB and hex, an AnElemDefs number, and nullable insert and change stamps.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public partial class TZeSetDashWebParams
    {
        public int AnQid { get; set; }
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public string AcColType { get; set; }
        public string AcLabel { get; set; }
        public string AcLabelTitle { get; set; }
        public string AcValue { get; set; }
        public string AcValueTitle { get; set; }
        public string AcColorRgb { get; set; }
        /// <summary>
        /// Color is held twice, as RGB text and as hex text.
        /// </summary>
        public string AcColorHex { get; set; }
        public int AnElemDefs { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
    }
}
