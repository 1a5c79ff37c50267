/*
 * Collects the company-level settings edited on one form: identity and print texts, an uploaded
 * logo, fiscalization servers and dates, an outgoing mail server block, password and logoff
 * limits, and token settings. It is a passive binding target with no validation attributes or
 * logic. Any posted value is accepted as long as it converts to the property type, and anything
 * omitted keeps its default of null, false or 0.
 */
using System;
using System.Web;

namespace LanreVex.BackOffice.Models
{
    public class EditCompanySettingsModel
    {
        public bool IsCompanyVat { get; set; }

        public string CompanyId { get; set; }
        public string CompanyName { get; set; }
        public string CompanyAddress { get; set; }

        public string CompanyMB { get; set; }
        public string CompanyTaxNumber { get; set; }
        public string CompanyPrtTextA { get; set; }
        public string CompanyPrtTextB { get; set; }

        /// <summary>
        /// Only bound when the form is posted as multipart/form-data, and MVC's model binder leaves
        /// it null when no file is chosen, so code saving the settings must handle null.
        /// </summary>
        public HttpPostedFileBase LogoFile { get; set; }

        // fiscalization
        public int? FiscalGtin { get; set; }
        public string FiscalServer { get; set; }
        public string FiscalTaxServer { get; set; }
        public string FiscalCheckConnectionServer { get; set; }
        public bool IsLPFREnabled { get; set; }
        /// <summary>
        /// FiscalDate and FiscalDateNew are nullable, so an empty field binds to null rather than
        /// to a default date.
        /// </summary>
        public DateTime? FiscalDate { get; set; }
        public DateTime? FiscalDateNew { get; set; }

        public string GoogleApiKey { get; set; }

        public decimal MaxCashPayment { get; set; }

        // out-server
        public string OutServerService { get; set; }
        public string OutServerClassName { get; set; }
        public string OutServer { get; set; }
        public int OutServerPort { get; set; }
        public string OutServerEmailUsername { get; set; }
        public string OutServerEmailPassword { get; set; }
        public int OutServerTimeout { get; set; }
        public bool OutServerUseSASL { get; set; }
        public bool OutServerForceTLS12 { get; set; }
        public bool OutServerUseTLS { get; set; }
        /// <summary>
        /// Unlike the other OutServerUse members this one is a string rather than a bool, so it can
        /// hold more than an on or off state.
        /// </summary>
        public string OutServerUseSSLTLS { get; set; }
        public bool OutServerUsePOP3Login { get; set; }
        public bool OutServerUseEHLO { get; set; }
        public string OutServerOutBox { get; set; }
        public string OutServerInBox { get; set; }
        public string OutServerSender { get; set; }
        public string OutServerSenderName { get; set; }
        public bool OutServerUseSMTPSend { get; set; }
        public string OutServerError { get; set; }

        // password validation
        public int MinPasswordLength { get; set; }
        public int PasswordComplexity { get; set; }
        /// <summary>
        /// The password and logoff limits carry no range attributes, so any int, including 0 or a
        /// negative number, binds unchanged.
        /// </summary>
        public int PasswordValidityDays { get; set; }
        public int AutoLogoff { get; set; }
        public int PasswordValidityDaysCheck { get; set; }

        public bool IsFiscaliseTip { get; set; }

        public DateTime? FiscStartCounter { get; set; }

        public string FiscalMark1 { get; set; }
        public string FiscalMark2 { get; set; }
        /// <summary>
        /// A byte holds 0 to 255; a posted value outside that range fails conversion, and the model
        /// binder records an error instead of a value.
        /// </summary>
        public byte? MFATokenLength { get; set; }
        public decimal? MFATokenValidHours { get; set; }
    }
}
