/*
 * A contract string with a number and a nullable DateFrom–DateTo range, matching the range fields
 * of CheckSubjLumpPeriodsRequest.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class SubjectLumpContract
    {
        public string Contract { get; set; }

        public int AnNo { get; set; }

        public DateTime? DateFrom { get; set; }

        public DateTime? DateTo { get; set; }
    }
}
