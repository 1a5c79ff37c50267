/*
 * A certificate record with no behaviour. The insert and change stamps, the user and the group
 * fields are nullable, while DateValidTo is not.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaCertificate
    {
        public int AnQid { get; set; }

        public string Label { get; set; }

        public string Note { get; set; }

        /// <summary>
        /// DateValidTo cannot be null, so an instance built without it holds default(DateTime),
        /// which is DateTime.MinValue.
        /// </summary>
        public DateTime DateValidTo { get; set; }

        public string SerialNumber { get; set; }

        public DateTime? TimeIns { get; set; }

        public int? UserIns { get; set; }

        public DateTime? TimeChg { get; set; }

        public int? UserChg { get; set; }

        public string Info { get; set; }

        public int? Group { get; set; }

        public string IssuerName { get; set; }

        public int? GroupSub { get; set; }

        public string State { get; set; }

        public int? UserId { get; set; }

        public string PAC { get; set; }

        public bool IsDefault { get; set; }
    }
}
