/*
 * Pairs a SubjectId with an optional SetApprovalId and its text, a note and a nullable
 * DateFrom–DateTo range. The range is not checked here.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class SubjectSetApprovalModel
    {
        public int AnQid { get; set; }

        public string SubjectId { get; set; }

        public int? SetApprovalId { get; set; }

        public string SetApprovalText { get; set; }

        public string Note { get; set; }

        public DateTime? DateFrom { get; set; }

        public DateTime? DateTo { get; set; }
    }
}
