/*
 * Flat subject record made only of strings: identifiers, three name fields, address, post, city,
 * phone, country, registration and VAT prefix data, an activity code, and buyer and supplier
 * subject types. It has no logic, so callers fill and read it as a whole.
 */
namespace LanreVex.WebApi.Contracts
{
    public class SetSubjTrvl
    {
        public string Subject { get; set; }
        public string Address { get; set; }
        public string Post { get; set; }
        public string Phone { get; set; }
        public string Name2 { get; set; }
        public string Country { get; set; }
        public string RegNo { get; set; }
        public string Code { get; set; }
        public string VatcodePrefix { get; set; }
        public string ActivityCode { get; set; }
        public string City { get; set; }
        public string Name3 { get; set; }
        public string SubjTypeBuyer { get; set; }
        public string SubjTypeSupp { get; set; }
    }
}
