/*
 * Carries an XML string together with a key, two optional numbers and an optional error text
 * beside it.
 */
namespace LanreVex.WebApiDomain.Models
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class PayOrderXmlResult
    {
        public Guid Id { get; set; }
        public string MyXml { get; set; }

        public string AcKey { get; set; } = null;

        public int? AnIris { get; set; } = null;
        public int? AnNo { get; set; } = null;


        public string AcErrorText { get; set; } = null;


    }
}
