/*
 * Flat result row that pairs work quantities per worker and operation with names and a level. Only
 * AnNo and AnLevel are non-nullable value fields.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class WoExOperWorkResult
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public string AcWorker { get; set; }
        public string AcIdent { get; set; }
        public decimal? AnGoodQty { get; set; }
        public decimal? AnPlanQty { get; set; }
        public decimal? AnScrapQty { get; set; }
        /// <summary>
        /// AnRepairQty is double? while the other quantities are decimal?.
        /// </summary>
        public double? AnRepairQty { get; set; }
        public int AnLevel { get; set; }
        public string AcKeyView { get; set; }

        public string AcName { get; set; }

        public string AcOper { get; set; }

        public string AcOperName { get; set; }
    }
}
