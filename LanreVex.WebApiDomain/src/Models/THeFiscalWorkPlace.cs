/*
 * Fiscal work place row: street address and municipality, work time, start and close dates,
 * cadastral numbers, mobile data, several registration codes and a clerk. Two navigations resolve
 * lookups, AcMunicip to THrSetMunicip and AnClerk to VPaSysUsersSelect.
 */
#nullable disable
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class THeFiscalWorkPlace
    {
        public string AcWorkPlace { get; set; }
        public string AcStreet { get; set; }
        public string AcHouseNo { get; set; }
        public string AcHouseNoAdd { get; set; }
        public string AcPost { get; set; }
        public string AcCity { get; set; }
        public string AcMunicip { get; set; }
        /// <summary>
        /// ForeignKey binds the AcMunicip string to this navigation, so the municipality row can be
        /// loaded with the work place.
        /// </summary>
        [ForeignKey("AcMunicip")]
        public THrSetMunicip AcMunicipNavigation { get; set; }
        public string AcOtherTypeWp { get; set; }
        public string AcWorkTime { get; set; }
        /// <summary>
        /// AdStartDate is the only non-nullable date here; a new instance starts it at
        /// DateTime.MinValue.
        /// </summary>
        public DateTime AdStartDate { get; set; }
        public string AcCloseType { get; set; }
        public string AcSpecPurpose { get; set; }
        public DateTime? AdDateVat { get; set; }
        public string AcNote { get; set; }
        public int? AnClerk { get; set; }
        public int? AnTimeOut { get; set; }
        /// <summary>
        /// Held as a raw byte array; its contents are not interpreted in this class.
        /// </summary>
        public byte[] AcInternalDoc { get; set; }
        public string AcDesc { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public int AnQid { get; set; }
        public string AcCadastralNumber { get; set; }
        public string AcCadastralBuildingNumber { get; set; }
        public string AcCadastralSectionNumber { get; set; }
        public string AcMobile { get; set; }
        public DateTime? AdCloseDate { get; set; }
        public string AcMobileType { get; set; }
        public DateTime? AdRegTime { get; set; }
        public string AcENUCode { get; set; }
        public string AcVATCode { get; set; }
        public string AcWorkPlaceCode { get; set; }
        public string AcERPCode { get; set; }
        public string AcERPDeveloperCode { get; set; }
        public string AcENUType { get; set; }
        public string AcTCRCode { get; set; }
        /// <summary>
        /// AnClerk is int?, so the clerk link is optional; null leaves ClerkNavigation empty.
        /// </summary>
        [ForeignKey("AnClerk")]
        public VPaSysUsersSelect ClerkNavigation { get; set; }
        public string AcName { get; set; }
    }
}
