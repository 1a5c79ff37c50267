namespace LanreVex.WebApiDomain.Models
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;
    using static LanreVex.WebApiDomain.Models.THeSetItem;

    /// <summary>
    /// Worker vs resource
    /// </summary>
    public partial class VHfResursWorker
    {
        /// <summary>
        /// Resource Code
        /// </summary>
        public string AcKey { get; set; } = null!;
        public int AnNo { get; set; }
        /// <summary>
        /// Worker ID
        /// </summary>
        public string AcWorker { get; set; } = null!;
        /// <summary>
        /// Job Code
        /// </summary>
        public string? AcJob { get; set; }
        public string? AcDept { get; set; }
        /// <summary>
        /// Default action
        /// 1 - Work in progress
        /// 2 - Task started
        /// 3 - Task completed
        /// 4 - Work completed
        /// 5 - Repair
        /// 6 - Downtime
        /// 7 - Idle
        /// </summary>
        public byte? Edit { get; set; }
        /// <summary>
        /// Optional leader code for this worker and resource pair.
        /// </summary>
        public string? AcLeader { get; set; }
        /// <summary>
        /// Audit fields: user ids and times of insert and last change.
        /// </summary>
        public int? AnUserIns { get; set; }
        public int? AnUserChg { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        /// <summary>
        /// Numeric resource id, required; AcKey holds the resource code.
        /// </summary>
        public int AnResourceId { get; set; }
        /// <summary>
        /// Numeric worker, job and department ids are nullable even where the matching code, such
        /// as AcWorker, is required.
        /// </summary>
        public int? AnWorkerQid { get; set; }
        public int? AnJobQid { get; set; }
        public int? AnDeptQid { get; set; }
        public int? AnQidGdprlogP { get; set; }
    }
}
