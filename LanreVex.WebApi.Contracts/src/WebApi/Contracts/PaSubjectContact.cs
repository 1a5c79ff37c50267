/*
 * Carries one contact record with no logic. It holds name parts, many flags kept as strings, two
 * binary images and nullable insert and change stamps.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System;
using System.Web;

namespace LanreVex.WebApi.Contracts
{
    public class PaSubjectContact
    {
        public string AcSubject { get; set; }
        public int AnNo { get; set; }
        /// <summary>
        /// AcActive and the AcAt members are strings rather than bools, so the codes they accept
        /// are set by the reader.
        /// </summary>
        public string AcActive { get; set; }
        public string AcName { get; set; }
        public string AcSurname { get; set; }
        public string AcMiddle { get; set; }
        public string AcPrefix { get; set; }
        public string AcPassword { get; set; }
        public string AcDefLang { get; set; }
        public string AcAtorder { get; set; }
        public string AcAtstock { get; set; }
        public string AcAtcash { get; set; }
        public string AcAtinvoice { get; set; }
        public string AcAtcalendar { get; set; }
        public string AcPersonal { get; set; }
        public string AcAppl { get; set; }
        public DateTime? AdBday { get; set; }
        public string AcFunction { get; set; }
        public string AcBankBranch { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public string AcWorkerContact { get; set; }
        /// <summary>
        /// A non-nullable int, so an unset user reads as 0, whereas AnUserGroup is nullable.
        /// </summary>
        public int AnUserId { get; set; }
        public string AcDept { get; set; }
        public string AcAgencySignedBy { get; set; }
        public string AcLangId { get; set; }
        public string AcCerTime { get; set; }
        public string AcCerPub { get; set; }
        public string AcRegNo { get; set; }
        /// <summary>
        /// A nullable double, unlike the decimal amounts used elsewhere in this namespace.
        /// </summary>
        public double? AnMaxRebate { get; set; }
        public string AcWebUserId { get; set; }
        /// <summary>
        /// Raw bytes carried inline; JSON serializers usually write a byte array as a Base64
        /// string, so a large image enlarges every payload.
        /// </summary>
        public byte[] AcPhoto { get; set; }
        public string AcLicDataBase { get; set; }
        public string AcProfile { get; set; }
        public string AcPost { get; set; }
        public int AnQid { get; set; }
        public string AcPin { get; set; }
        public byte[] AcSignature { get; set; }
        public string AcCode { get; set; }
        public string AcAdditPersonMark { get; set; }
        public int? AnUserGroup { get; set; }
        /// <summary>
        /// Nullable, so a contact without this date keeps null.
        /// </summary>
        public DateTime? AdGdprconfirm { get; set; }
        public string AcForeigner { get; set; }
        public string AcUserId { get; set; }
        public string AcWeb { get; set; }
    }
}
