/*
 * Holds a partner's identity, tax ids, address parts and sale terms, and builds a one-line address
 * from some of them.
 */
namespace LanreVex.WebApi.Contracts
{
	public class PaInvoicePartnerData
	{
		public string AcSubject { get; set; }
		public string Name { get; set; }
		public string VATPrefix { get; set; }
		public string VAT { get; set; }
		public string PinPrefix { get; set; }
		public string Pin { get; set; }
		public string Address { get; set; }
		public string Post { get; set; }
		public string PostName { get; set; }
		public string Country { get; set; }
		public string WayOfSale { get; set; }
		public decimal Rebate { get; set; }

		public string FullAddress
		{
			get
			{
				// Joins Address, Post and VAT with ", ", leaving out a blank Post or VAT. For
				// example, Address "Main 1", Post "1000" and VAT " " give "Main 1, 1000". A null
				// Address with Post "1000" gives ", 1000".
				return Address + (string.IsNullOrWhiteSpace(Post) ? string.Empty : ", " + Post) + (string.IsNullOrWhiteSpace(VAT) ? string.Empty : ", " + VAT);
			}
		}
	}
}
