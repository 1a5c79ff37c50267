/*
 * Defines one dashboard panel setting identified by AcKey: type and web type, the SQL, table and
 * prepare text, titles, axis, filter and chart options, a picture, tile settings, rounding, and
 * insert and change stamps.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Models
{
    public partial class TZeSetDash
    {
        public TZeSetDash()
        {
            // Both collections start empty so rows can be added without a null check. They hold
            // the same security type but belong to two separate relationships, so one row may
            // appear in one set and not the other.
            TZeSetDashUserSecurityAcKeyRlsNavigations = new HashSet<TZeSetDashUserSecurity>();
            TZeSetDashUserSecurityAnSetDashes = new HashSet<TZeSetDashUserSecurity>();
        }

        public string AcKey { get; set; }
        public string AcType { get; set; }
        public string AcSql { get; set; }
        public string AcItemDesc { get; set; }
        public string AcTitle { get; set; }
        public string AcPrepare { get; set; }
        public string AcTable { get; set; }
        public string AcDldefault { get; set; }
        public string AcShowCb { get; set; }
        public string AcField { get; set; }
        public string AcFilterField { get; set; }
        public string AcFilterValue { get; set; }
        public string AcFilterAddSummary { get; set; }
        public string AcLeftAxisSort { get; set; }
        public string AcBottomAxisSort { get; set; }
        public string AcGroupMarkers { get; set; }
        public string AcFilterSort { get; set; }
        public string AcChartDataPicOra { get; set; }
        public string AcChartData { get; set; }
        public string AcData { get; set; }
        /// <summary>
        /// The picture is held as raw bytes.
        /// </summary>
        public byte[] AcPicture { get; set; }
        public string Actypeshow { get; set; }
        public string Acfieldshow { get; set; }
        public string AcShowPageNum { get; set; }
        public string AcPa { get; set; }
        public int AnQid { get; set; }
        public string AcMultiCompUrl { get; set; }
        /// <summary>
        /// Nullable, so a missing rounding value stays distinct from zero.
        /// </summary>
        public int? AnRound { get; set; }
        public int? AnUserIns { get; set; }
        public int? AnUserChg { get; set; }
        public DateTime? AdDateIns { get; set; }
        public DateTime? AdDateChg { get; set; }
        public string AcTypeWeb { get; set; }
        /// <summary>
        /// Nullable; stays null until a prefetch time is stored.
        /// </summary>
        public DateTime? AdDateLastPrefetch { get; set; }
        public string AcTileColor { get; set; }
        public string AcTileField { get; set; }
        public string AcTileMeasure { get; set; }

        public virtual ICollection<TZeSetDashUserSecurity> TZeSetDashUserSecurityAcKeyRlsNavigations { get; set; }
        public virtual ICollection<TZeSetDashUserSecurity> TZeSetDashUserSecurityAnSetDashes { get; set; }
    }
}
