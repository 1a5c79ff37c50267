/*
 * Per-user calendar setting that pairs AnUserId with an AnTypeId, an optional AnOrder and an
 * AcShow string. Its ANUSERINS-style columns use upper-case names, unlike the rest.
 */
namespace LanreVex.WebApiDomain.Models
{
    using System;
    
    public partial class TPaUserCalendarSett
    {
        public int AnQId { get; set; }
        public int AnTypeId { get; set; }
        public Nullable<int> AnOrder { get; set; }
        public Nullable<int> ANUSERINS { get; set; }
        public Nullable<System.DateTime> ADTIMEINS { get; set; }
        public Nullable<int> ANUSERCHG { get; set; }
        public Nullable<System.DateTime> ADTIMECHG { get; set; }
        public int AnUserId { get; set; }
        public string AcShow { get; set; }
    }
}
