/*
 * Stores one axSettings string for a user and a form grid name, keyed by AnQId, with optional
 * upper-case insert and change audit columns.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class TPwGridSettings
    {
        public int AnQId { get; set; }
        public int AnUserId { get; set; }
        public string AcFormGridName { get; set; }
        public string axSettings { get; set; }
        public int? ANUSERINS { get; set; }
        public DateTime? ADTIMEINS { get; set; }
        public int? ANUSERCHG { get; set; }
        public DateTime? ADTIMECHG { get; set; }
    }
}
