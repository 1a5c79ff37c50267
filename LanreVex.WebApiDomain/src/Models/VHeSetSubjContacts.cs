/*
 * Holds one contact person for a subject, numbered by AnNo within AcSubject. It carries names,
 * contact details, images, string flags for areas such as orders, stock, cash, invoices and
 * calendar, and login-related strings. There is no logic: byte arrays and nullable members stay
 * null when absent. AnUserId and AnNo default to 0 when unset.
 */
using Microsoft.EntityFrameworkCore;
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class VHeSetSubjContacts
    {
        public string AcSubject { get; set; }
        public int AnNo { get; set; }
        public string AcName { get; set; }
        public string AcSurname { get; set; }
        public string AcMiddle { get; set; }
        public string AcPrefix { get; set; }
        public string AcAppl { get; set; }
        public DateTime? AdBday { get; set; }
        public string AcFunction { get; set; }
        public string AcBankBranch { get; set; }
        /// <summary>
        /// The photo is stored as raw bytes, as is AcSignature further down; both are null when the
        /// row has none.
        /// </summary>
        public byte[] AcPhoto { get; set; }
        public string AcActive { get; set; }
        public string AcWorkerContact { get; set; }
        public int? AnUserIns { get; set; }
        public int? AnUserChg { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public string AcPassword { get; set; }
        public string AcDefLang { get; set; }
        /// <summary>
        /// Each At... member is a string flag, not a bool, so callers check its text value.
        /// </summary>
        public string AcAtorder { get; set; }
        public string AcAtstock { get; set; }
        public string AcAtcash { get; set; }
        public string AcAtinvoice { get; set; }
        public string AcAtcalendar { get; set; }
        public string AcPersonal { get; set; }
        public string AcContact { get; set; }
        public string AcPhone { get; set; }
        public string AcEmail { get; set; }
        /// <summary>
        /// Non-nullable unlike AnUserIns and AnUserChg, so a contact without a user reads as 0
        /// rather than null.
        /// </summary>
        public int AnUserId { get; set; }
        public string AcDept { get; set; }
        public string AcAgencySignedBy { get; set; }
        public string AcLangId { get; set; }
        public string AcCerTime { get; set; }
        public string AcCerPub { get; set; }
        public string AcRegNo { get; set; }
        /// <summary>
        /// A nullable double: null means no value was supplied, which differs from a limit of 0.
        /// </summary>
        public double? AnMaxRebate { get; set; }
        public string AcWebUserId { get; set; }
        public string AcPin { get; set; }
        public byte[] AcSignature { get; set; }
        public string AcCode { get; set; }
        public string AcAdditPersonMark { get; set; }
        public string AcForeigner { get; set; }
    }
}
