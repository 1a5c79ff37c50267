/*
 * Holds the THeMoveFiscalisation record that THeMove exposes as a single reference, naming its
 * owner both by AcKey and by AnMoveQid. It carries the fiscal device and numbers, codes and
 * signatures, several timestamps, address details, a QR image, the data sent, and any error text.
 * Nullable DateTime and int properties stay null until set, while the non-nullable ints read 0.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class THeMoveFiscalisation
    {
        public string AcKey { get; set; }
        public string AcWorkPlace { get; set; }
        /// <summary>
        /// AnFiscalDevice (int) and AcFiscalDevice (string) are separate properties, as are
        /// AnFiscalNumber and AcFiscalNumber. Setting one does not fill its partner.
        /// </summary>
        public int AnFiscalDevice { get; set; }
        public int AnFiscalNumber { get; set; }
        public string AcZik { get; set; }
        public string AcJir { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public int AnQid { get; set; }
        public string AcDocType { get; set; }
        public string AcYearInv { get; set; }
        public string AcError { get; set; }
        public DateTime? AdFiscalDate { get; set; }
        public string AcFiscalDevice { get; set; }
        public string AcBarcode { get; set; }
        public int AnFiscVersion { get; set; }
        public int? AnQidTemplate { get; set; }
        public string AcCustomTemplate { get; set; }
        public string AcIicsignature { get; set; }
        public string AcTcrcode { get; set; }
        public string AcWorkPlaceCode { get; set; }
        public DateTime? AdSdctime { get; set; }
        public string AcCompanyTaxNumber { get; set; }
        public decimal? AnInvoiceAmount { get; set; }
        public string AcInvoiceCounter { get; set; }
        public string AcLocation { get; set; }
        public string AcAddress { get; set; }
        public string AcDistrict { get; set; }
        public string AcZikec { get; set; }
        public DateTime? AdDateTimePrintEc { get; set; }
        public string AcUniqueId { get; set; }
        public string AcBusinessName { get; set; }
        public DateTime? AdSdctimeCopy { get; set; }
        /// <summary>
        /// AcQrcode is declared as byte[], not string, so it holds raw bytes rather than text.
        /// </summary>
        public byte[] AcQrcode { get; set; }
        public string AcInvoiceText { get; set; }
        public string AcRequestId { get; set; }
        public string AcDataSent { get; set; }
        public int AnMoveQid { get; set; }
        public string AcFiscalNumber { get; set; }

        /// <summary>
        /// AcKeyNavigation carries no ForeignKeyAttribute, unlike the navigations in the other
        /// classes, so no attribute on it names the key it uses.
        /// </summary>
        public THeMove AcKeyNavigation { get; set; }
    }
}
