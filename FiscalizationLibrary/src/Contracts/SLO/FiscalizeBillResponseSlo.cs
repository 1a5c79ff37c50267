/*
 * Holds the result of a bill fiscalization call: the EOR, a success flag, the message id and time,
 * an error code and text, and the XML request and response documents.
 */
using System;
using System.Xml;

namespace FiscalizationLibrary.Contracts.SLO
{
    public class FiscalizeBillResponseSlo
    {
        public string EOR { get; set; }
        public bool IsSuccess { get; set; }
        public string MsgId { get; set; }
        public DateTime DateTime { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }

        public XmlDocument OriginalRequest { get; set; }
        public XmlDocument OriginalResponse { get; set; }
    }
}
