/*
 * Holds one hold-up code with a name, audit stamps, an active flag and AnQid, and exposes the
 * related THfWoexRegOperExpHoldUp rows as a collection.
 */
namespace LanreVex.WebApiDomain.Models
{
    using System;
    using System.Collections.Generic;

    public class VHfSetHoldUp
    {
        public string AcKey { get; set; } = null!;
        public string? AcName { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public bool AbActive { get; set; }
        public int AnQid { get; set; }

        /// <summary>
        /// Starts as an empty List, so adding items needs no null check.
        /// </summary>
        public virtual ICollection<THfWoexRegOperExpHoldUp> THfWoexRegOperExpHoldUps { get; set; } = new List<THfWoexRegOperExpHoldUp>();
    }
}
