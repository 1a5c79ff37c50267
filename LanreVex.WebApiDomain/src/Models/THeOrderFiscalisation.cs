/*
 * Holds the fiscal result for one order: device, workplace and number, the codes returned, an
 * error text and a bar code. It is the dependent side of a one-to-one link back to THeOrder
 * through AcKey.
 */
using LanreVex.WebApiDomain.Models;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class THeOrderFiscalisation
    {
        public int AnQid { get; set; }
        public string AcKey { get; set; }
        public string AcWorkPlace { get; set; }
        public string AcFiscalDevice { get; set; }
        /// <summary>
        /// AnFiscalNumber and AnFiscVersion are non-nullable ints, so an unset row reads 0 rather
        /// than null.
        /// </summary>
        public int AnFiscalNumber { get; set; }
        public string AcZik { get; set; }
        public string AcJir { get; set; }
        public string AcDocType { get; set; }
        public string AcYearInv { get; set; }
        public string AcError { get; set; }
        public DateTime? AdFiscalDate { get; set; }
        public string AcBarCode { get; set; }
        public int AnFiscVersion { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }

        /// <summary>
        /// This attribute defines the link that THeOrder.THeOrderFiscalisation follows, so AcKey
        /// must equal the owning order's AcKey.
        /// </summary>
        [ForeignKey("AcKey")]
        public THeOrder AcKeyNavigation { get; set; }
    }
}
