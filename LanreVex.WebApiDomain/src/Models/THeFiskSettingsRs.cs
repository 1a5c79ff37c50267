/*
 * Fiscal settings row holding server addresses, per-document-type server variants, current tax
 * rates with their last update time, flags stored as strings, a GTIN number, and links to a
 * document type and a certificate.
 */
#nullable disable
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class THeFiskSettingsRs
    {
        public int AnQId { get; set; }
        public string AcFiscalTaxServer { get; set; }
        public DateTime? AdTaxrateLastUpdate { get; set; }
        public string AcFiscalCheckConnectionServer { get; set; }
        public string AcCurrentTaxRates { get; set; }
        public string AcUseNewFiscal { get; set; }
        public string AcDocType { get; set; }
        public string AcFiscalCheckConnectionServerByDoc { get; set; }
        public string AcFiscalServerByDoc { get; set; }
        public string AcFiscalTaxServerByDoc { get; set; }
        public int? AnGtin { get; set; }
        public string AcIsLPFREnabled { get; set; }
        public int? AnQIDCert { get; set; }
        /// <summary>
        /// AcDocType backs the TPaSetDocType navigation.
        /// </summary>
        [ForeignKey("AcDocType")]
        public TPaSetDocType TPaSetDocType { get; set; }
        /// <summary>
        /// AnQIDCert is int?, so a row may have no certificate.
        /// </summary>
        [ForeignKey("AnQIDCert")]
        public TPaCertificates TPaCertificates { get; set; }
    }
}
