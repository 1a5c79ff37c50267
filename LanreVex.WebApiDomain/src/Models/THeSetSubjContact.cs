namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_SetSubjContact, with the columns the context and its callers use.
    /// </summary>
    public partial class THeSetSubjContact
    {
        public ICollection<TZeSetDashUserSecurity> TZeSetDashUserSecurities { get; set; }
        public ICollection<TZeDashUserSecurity> TZeDashUserSecurities { get; set; }
        public string AcActive { get; set; }
        public int AnQid { get; set; }
        public int AnUserId { get; set; }
        public string AcUserId { get; set; }
        public string AcSubject { get; set; }
        public string AcDept { get; set; }
        public string AcUserLicence { get; set; }
        public string AcContact { get; set; }
        public string AcCode { get; set; }
        public string AcName { get; set; }
        public string AcSurname { get; set; }
        public string AcPin { get; set; }
        public string AcAdditPersonMark { get; set; }
        public string AcProfile { get; set; }
        public string AcFunction { get; set; }
        public int AnNo { get; set; }
        public string AcPost { get; set; }
        public string AcWeb { get; set; }
        public string AcLicDataBase { get; set; }
        public DateTime AdTimeIns { get; set; }
        public int AnUserIns { get; set; }
        public DateTime AdTimeChg { get; set; }
        public int AnUserChg { get; set; }
        public string AcWorkerContact { get; set; }
        public string AcLangId { get; set; }
        public string AcPrefix { get; set; }
        public string AcMiddle { get; set; }
        public string AcTaxIdentificationIdTr { get; set; }
        public string AcPaWeb { get; set; }
        public string AcComment { get; set; }
        public string AcTitle { get; set; }
        public VPaSysUsersSelect VPaSysUsersSelectNavigation { get; set; }
    }
}
