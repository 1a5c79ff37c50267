using System;
using LanreVex.WebApi.Contracts;
using LanreVex.Contracts.DataContracts;

namespace LanreVex.BackOffice.Models
{
    /// <summary>
    /// The company as the settings screen and the reports show it: its settings, its licence and
    /// its outgoing mail server.
    /// </summary>
    public class CompanyInfoData
    {
        public string Country { get; set; }
        public string DomainName { get; set; }
        public string CompanyId { get; set; }
        public string CompanyTaxNumber { get; set; }
        public string CompanyName { get; set; }
        public string CompanyAddress { get; set; }
        public string CompanyMB { get; set; }
        public string CompanyLogo { get; set; }
        public string CompanyPrtTextA { get; set; }
        public string CompanyPrtTextB { get; set; }
        public string CollationDb { get; set; }
        public string CollationServer { get; set; }
        public string DatabaseName { get; set; }
        public string DbBuildVersion { get; set; }
        public string WebBuildVersion { get; set; }
        public string WebBuildRevision { get; set; }
        public string Legislation { get; set; }
        public string FiscalServer { get; set; }
        public string FiscalTaxServer { get; set; }
        public string FiscalCheckConnectionServer { get; set; }
        public string GoogleApiKey { get; set; }
        public string Branch { get; set; }
        public string Commit { get; set; }
        public bool IsCompanyVat { get; set; }
        public bool HasRfLicence { get; set; }
        public bool IsLPFREnabled { get; set; }
        public ParametersInfo Licence { get; set; }
        public int Revision { get; set; }
        public DateTime? FiscalDate { get; set; }
        public DateTime? FiscalDateNew { get; set; }
        public string CompanyHeadquarters { get; set; }
        public string CompanyTown { get; set; }
        public string CompanyTownZipCode { get; set; }
        public string CompanyPhoneNumber { get; set; }
        public string CompanyFaxNumber { get; set; }
        public string CompanyEmail { get; set; }
        public string CompanyMainActivityCode { get; set; }
        public string CompanyDirector { get; set; }
        public string CompanyContactPerson { get; set; }
        public string CompanyContactPersonPhone { get; set; }
        public string CompanyContactPersonFax { get; set; }
        public string CompanyContactPersonEmail { get; set; }
        public string Clerk { get; set; }
        public string OutServerService { get; set; }
        public string OutServerClassName { get; set; }
        public string OutServer { get; set; }
        public string OutServerEmailUsername { get; set; }
        public string OutServerEmailPassword { get; set; }
        public string OutServerUseSSLTLS { get; set; }
        public string OutServerOutBox { get; set; }
        public string OutServerInBox { get; set; }
        public string OutServerSender { get; set; }
        public string OutServerSenderName { get; set; }
        public bool IsFiscaliseTip { get; set; }
        public FiscalCertificateInfo CertificateInfo { get; set; }
        public int? FiscalGtin { get; set; }
        public PasswordSysParamFields PasswordFields { get; set; }
        public MFASysParamSysFields MFAFields { get; set; }
        public decimal MaxCashPayment { get; set; }
        public DateTime? FiscStartCounter { get; set; }
        public string FiscalMark1 { get; set; }
        public string FiscalMark2 { get; set; }
        public int OutServerPort { get; set; }
        public int OutServerTimeout { get; set; }
        public bool OutServerUseSASL { get; set; }
        public bool OutServerForceTLS12 { get; set; }
        public bool OutServerUseTLS { get; set; }
        public bool OutServerUseEHLO { get; set; }
        public bool OutServerUseSMTPSend { get; set; }
    }

    /// <summary>The licence parameters shown with the company.</summary>
    public class ParametersInfo
    {
    }
}
