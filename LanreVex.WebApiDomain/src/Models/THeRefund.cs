/*
 * Holds a refund link from a document key to a related document, with a separate document date and
 * time of day.
 */
using LanreVex.WebApiDomain.Models;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class THeRefund
    {
        public int AnQid { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public string AcKey { get; set; }
        public string AcRelatedDoc { get; set; }
        public DateTime? AdDocDate { get; set; }
        /// <summary>
        /// The time of day is kept as a TimeSpan apart from AdDocDate, so a full timestamp has to
        /// be built by adding the two.
        /// </summary>
        public TimeSpan? AdDocTime { get; set; }

        /// <summary>
        /// Both navigations use the same AcKey, so that one value is matched against the THeMove
        /// key and against the VHeOrder key.
        /// </summary>
        [ForeignKey("AcKey")]
        public THeMove AcMoveNavigation { get; set; }
        [ForeignKey("AcKey")]
        public VHeOrder OrderNavigation { get; set; }
    }
}
