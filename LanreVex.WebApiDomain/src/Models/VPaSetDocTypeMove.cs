/*
 * Holds one record as settable string, nullable int and nullable DateTime properties plus an
 * integer AnQid, with no logic of its own.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class VPaSetDocTypeMove
    {
        public string AcSetOfItem { get; set; }
        public string AcDocTypeMovement { get; set; }
        public string AcFormula { get; set; }
        public string AcDocType { get; set; }
        public string AcType { get; set; }
        /// <summary>
        /// These four properties are nullable and may stay null, unlike AnQid, which defaults to
        /// zero when unset.
        /// </summary>
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserChg { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public string AcName { get; set; }
        public string AcReceiver { get; set; }
        public string AcIssuer { get; set; }
        public int AnQid { get; set; }
    }
}
