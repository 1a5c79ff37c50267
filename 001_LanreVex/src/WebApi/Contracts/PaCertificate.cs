/*
 * Describes one certificate record with its label, serial number, issuer, state and insert and
 * change audit fields. DateValidTo is a non-nullable DateTime, so unset it reads
 * DateTime.MinValue, whereas the audit times and user ids are nullable. IsDefault reads false
 * unless set.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaCertificate
    {
        public int AnQid { get; set; }
        public string Label { get; set; }
        public string Note { get; set; }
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
