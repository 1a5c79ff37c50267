/*
 * Holds the fields of a tax code form: code, VAT as text, names, fiscal code, e-document and
 * statement, with Active and IsEdit flags.
 */
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Models
{
	public class TaxCreateViewModel
	{
		public string VATCode { get; set; }

		public string VAT { get; set; }

		public string Name { get; set; }

		public string FiscalCode { get; set; }

		public string NameFisk { get; set; }

		public string EDocument { get; set; }

		public string Statement { get; set; }

		public bool Active { get; set; }

		public bool IsEdit { get; set; }
	}
}
