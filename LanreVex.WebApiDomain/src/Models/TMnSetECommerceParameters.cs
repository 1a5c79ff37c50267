/*
 * Holds one parameter row tied to a mailbox through the non-nullable AnMailboxQid, with subject,
 * document type, a free-text AcData value, a type and audit stamps. The empty constructor leaves
 * every member at its default.
 */
using System;

namespace LanreVex.WebApiDomain.Models

{
    public class TMnSetECommerceParameters
    {
        public TMnSetECommerceParameters()
        {
        }

        public int AnQid { get; set; }
        public int AnMailboxQid { get; set; }
        public string AcSubject { get; set; }
        public string AcDocType { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public string AcData { get; set; }
        public string AcType { get; set; }
    }
}
