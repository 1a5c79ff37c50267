/*
 * Signature record for one AcKey with three numbered signer slots, each made of a signer id, a
 * sign date and a further int, all nullable so an unsigned slot stays null, plus audit fields and
 * AnQId.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class THePayOrderSig
    {
        public string AcKey { get; set; }
        public int? AnSigner1 { get; set; }
        public int? AnSigner2 { get; set; }
        public int? AnSigner3 { get; set; }
        public DateTime? AdSigned1 { get; set; }
        public DateTime? AdSigned2 { get; set; }
        public DateTime? AdSigned3 { get; set; }
        public int? AnSignerBtn1 { get; set; }
        public int? AnSignerBtn2 { get; set; }
        public int? AnSignerBtn3 { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public int AnQId { get; set; }
    }
}
