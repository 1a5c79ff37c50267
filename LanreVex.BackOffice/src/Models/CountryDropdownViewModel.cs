/*
 * One country option for a dropdown: ISO code, name and VAT code prefix.
 */
namespace LanreVex.BackOffice.Models
{
	public class CountryDropdownViewModel
	{
		public string ISOCode { get; set; }
		public string Country { get; set; }
		public string VATCodePrefix { get; set; }
	}
}
