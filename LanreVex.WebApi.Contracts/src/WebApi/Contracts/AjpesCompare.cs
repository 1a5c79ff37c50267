namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// A company looked up in the AJPES register by registration number or VAT number.
    /// </summary>
    public class AjpesCompareRequest
    {
        public string ForCountry { get; set; }
        public string RegNo { get; set; }
        public string Vat { get; set; }
    }

    /// <summary>
    /// The register's data of one company; a field whose lookup failed stays empty.
    /// </summary>
    public class AjpesCompareResponse
    {
        public string Name { get; set; }
        public string ShortName { get; set; }
        public string Address { get; set; }
        public string ZipCode { get; set; }
        public string PostName { get; set; }
        public string VAT { get; set; }
        public string VATPrefix { get; set; }
        public string RegNo { get; set; }
        public string MainActivityCode { get; set; }
        public string Skis { get; set; }
        public string BankAccountNumbers { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string Url { get; set; }
        public string Email { get; set; }
        public string Activity { get; set; }
        public string LegalForm { get; set; }
        public string ActivityCodes { get; set; }
        public string Founders { get; set; }
        public string Representatives { get; set; }
        public string SupervisoryBoard { get; set; }
    }
}
