using System;

namespace LanreVex.WebApi.Contracts.v2
{
    /// <summary>
    /// Plain settable data contract with no validation, so any value arrives as sent.
    /// DefaultDecimalPlacesValue is the only nullable count here, so callers must handle null
    /// rather than assume zero places, unlike the price and quantity counts.
    /// </summary>
    public class SysParam
    {
        /// <summary>
        /// Gets or sets the DefaultDecimalPlacesPrice
        /// </summary>
        /// <value>The DefaultDecimalPlacesPrice</value>
        public int DefaultDecimalPlacesPrice { get; set; }

        /// <summary>
        /// Gets or sets the DefaultDecimalPlacesQuantity
        /// </summary>
        /// <value>The DefaultDecimalPlacesQuantity</value>
        public int DefaultDecimalPlacesQuantity { get; set; }

        /// <summary>
        /// Gets or sets the DefaultDecimalPlacesValue
        /// </summary>
        /// <value>The DefaultDecimalPlacesValue</value>
        public int? DefaultDecimalPlacesValue { get; set; }

        /// <summary>
        /// Gets or sets the IsVATObligee
        /// </summary>
        /// <value>The IsVATObligee</value>
        public bool IsVATObligee { get; set; }

        /// <summary>
        /// Gets or sets the PrimCurrency
        /// </summary>
        /// <value>The PrimCurrency</value>
        public string PrimCurrency { get; set; }
    }
}
namespace LanreVex.WebApi.Contracts.v2.CompanySettingsV2
{
    /// <summary>
    /// Settings contract without checks. CertValidity is nullable, so a missing date must be
    /// handled separately from an expired one, and Status, CertId and CertServerUrl may each be
    /// null.
    /// </summary>
    public class CompanyCertificateTaxVerificationSettings
    {
        /// <summary>
        /// SELCMP Status
        /// </summary>
        /// <value>SELCMP Status</value>
        public string Status { get; set; }

        /// <summary>
        /// SELCMP Cert Id
        /// </summary>
        /// <value>SELCMP Cert Id</value>
        public string CertId { get; set; }

        /// <summary>
        /// SELCMP Cert Validity
        /// </summary>
        /// <value>SELCMP Cert Validity</value>
        public DateTime? CertValidity { get; set; }

        /// <summary>
        /// SELCMP Cert Server URL.
        /// </summary>
        /// <value>SELCMP Cert Certificate Server URL.</value>
        public string CertServerUrl { get; set; }
    }
}
