/*
 * Carries one country's ISO code, name, currency and VAT code prefix as four plain string
 * properties with no logic.
 */
namespace LanreVex.BackOffice.Models
{
    public class CountryViewModel
    {
        public string ISOCode { get; set; }
        public string Country { get; set; }
        public string Currency { get; set; }
        public string VATCodePrefix { get; set; }
    }
}
