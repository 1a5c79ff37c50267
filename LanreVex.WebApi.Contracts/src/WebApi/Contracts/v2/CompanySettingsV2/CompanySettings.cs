/*
 * Plain data classes with no behaviour of their own, used to read and update a company's settings.
 * CompanySettingsData groups the read view into three parts: basic data, notes and fiscalization.
 * The fiscalization part in turn holds a list of certificates. CompanySettingsDataUpdate carries
 * fields from all three groups in one flat object. The smaller classes each carry a narrow subset,
 * such as a logo, one certificate's editable fields, or an API key.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.v2.CompanySettingsV2
{
    /// <summary>
    /// The company fields of the system parameters that the company settings read and compare.
    /// </summary>
    public class CompanySettingsParams
    {
        public string CompanyId { get; set; }
        public string CompanyName { get; set; }
        public bool VatPayer { get; set; }
        public string CountryCode { get; set; }
        public string FiscalMark1 { get; set; }
        public string FiscalMark2 { get; set; }
        /// <summary>
        /// Nullable, so a missing counter start date can be told apart from any actual date.
        /// </summary>
        public DateTime? FiscalCounterStart { get; set; }
    }

    public class CompanyData
    {
        public string FiscalServer { get; set; }
        public string CompanyPrtTextA { get; set; }
        public string CompanyPrtTextB { get; set; }
    }

    public class CompanyInfo
    {
        public string CompanyId { get; set; }
    }

    public class CompanyBasicDataSettings
    {
        public string CompanyId { get; set; }
        public string CompanyName { get; set; }
        public bool VatPayer { get; set; }
    }

    public class CompanyNoteSettings
    {
        public string DocumentNoteTop { get; set; }
        public string DocumentNoteBottom { get; set; }
    }

    public class CompanySettingsBasicFiscalization
    {
        public string FiscalServerUrl { get; set; }
        public string FiscalMark1 { get; set; }
        public string FiscalMark2 { get; set; }
        public DateTime? FiscalCounterStart { get; set; }
        public bool IsFiscaliseTip { get; set; }
        public decimal MaxCashPayment { get; set; }
        /// <summary>
        /// Not initialised here, so it stays null until a caller assigns a list; consumers must
        /// handle null as well as an empty list.
        /// </summary>
        public List<CompanySettingsFiscalizationCertificate> Certificates { get; set; }
    }

    public class CompanySettingsFiscalizationCertificate
    {
        public int QId { get; set; }
        public bool Valid { get; set; }
        public string CertId { get; set; }
        /// <summary>
        /// Unlike FiscalCounterStart this is not nullable, so an unset value reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime CertValidity { get; set; }
        public bool IsDefault { get; set; }
        public string Issuer { get; set; }
        public string Note { get; set; }
        public string Pac { get; set; }
    }

    /// <summary>
    /// Holds the same two fields, with the same types, as CompanySettingsBasicFiscalization,
    /// without the server, marks or certificates.
    /// </summary>
    public class CompanySettingsSet
    {
        public bool IsFiscaliseTip { get; set; }
        public decimal MaxCashPayment { get; set; }
    }

    public class CompanySettingsData
    {
        /// <summary>
        /// Any of these three parts is null unless the producer fills it in.
        /// </summary>
        public CompanyBasicDataSettings BasicData { get; set; }
        public CompanyNoteSettings Note { get; set; }
        public CompanySettingsBasicFiscalization Fiscalization { get; set; }
    }

    public class CompanySettingsDataUpdate
    {
        public string CompanyId { get; set; }
        /// <summary>
        /// Because bool and decimal are not nullable, an update cannot distinguish "not sent" from
        /// false or 0; only FiscalCounterStart can carry an absent value.
        /// </summary>
        public bool VatPayer { get; set; }
        public string IdentSettingsState { get; set; }
        /// <summary>
        /// These names differ from CompanyNoteSettings' DocumentNoteTop and DocumentNoteBottom, so
        /// the two shapes do not line up by property name.
        /// </summary>
        public string DocumentNoteTextA { get; set; }
        public string DocumentNoteTextB { get; set; }
        public string FiscalServerUrl { get; set; }
        public string FiscalMark1 { get; set; }
        public string FiscalMark2 { get; set; }
        public DateTime? FiscalCounterStart { get; set; }
        public bool IsFiscaliseTip { get; set; }
        public decimal MaxCashPayment { get; set; }
    }

    public class CompanySettingsLogoUpdate
    {
        public string Logo { get; set; }
    }

    public class CompanyPartner
    {
        public string CompanyId { get; set; }
        public string Title { get; set; }
        public string Address { get; set; }
        public string PostalCode { get; set; }
        public string VatNumber { get; set; }
    }

    /// <summary>
    /// The fiscalization servers and dates of the system parameters.
    /// </summary>
    public class CompanySettingsFiscalization
    {
        public string FiscalServer { get; set; }
        /// <summary>
        /// Both dates are nullable, so either one may be absent independently of the other.
        /// </summary>
        public DateTime? FiscalDate { get; set; }
        public DateTime? FiscalDateNew { get; set; }
        public int? Gtin { get; set; }
        public string TaxServer { get; set; }
        public string FiscalCheckConnectionServer { get; set; }
        public bool IsLPFREnabled { get; set; }
    }

    public class CompanySettingsFiscalizationUpdateCertificate
    {
        /// <summary>
        /// Same name and type as QId on CompanySettingsFiscalizationCertificate; only IsDefault and
        /// Note travel with it.
        /// </summary>
        public int QId { get; set; }
        public bool IsDefault { get; set; }
        public string Note { get; set; }
    }

    public class CompanySettingsApiKeys
    {
        public string GoogleApiKey { get; set; }
    }
}
