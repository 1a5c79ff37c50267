/*
 * Pairs an XML string with its key, two nullable numbers and an error text. Either number can stay
 * null.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class PayOrderXmlResult
    {
        public Guid Id { get; set; }
        public string MyXml { get; set; }
        public string AcKey { get; set; }
        public int? AnIris { get; set; }
        public int? AnNo { get; set; }
        public string AcErrorText { get; set; }
    }
}
