/*
 * Local company details: a tax-payer flag plus name, address, MB and VAT strings.
 */
namespace LanreVex.Contracts.DataContracts {
    public class LocalCompanySettingsData {

        public bool IsTaxPayer { get; set; }
        public string CompanyName { get; set; }
        public string CompanyAddress { get; set; }
        public string CompanyMB { get; set; }
        public string VAT { get; set; }

    }
}
