/*
 * An AnQid, a Type, a Note and an AdValidFrom–AdValidTo range whose ends may be null.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class SetApprovalModel
    {
        public int AnQid { get; set; }

        public string Type { get; set; }

        public DateTime? AdValidFrom { get; set; }

        public DateTime? AdValidTo { get; set; }

        public string Note { get; set; }
    }
}
