/*
 * One tax rate's row in a tax breakdown: codes and names, the rate, and the base, tax and gross
 * amounts.
 */
namespace LanreVex.WebApi.Contracts
{
	public class PaInvoiceTaxData
	{
		public string TaxCode { get; set; }
		public string FiscalCode { get; set; }
		public decimal TaxValue { get; set; } //процент
		public string TaxName { get; set; } 
		public string TaxNameFisc { get; set; }
		public decimal BaseAmount { get; set; } //стойност без данък
		public decimal TaxAmount { get; set; } //данък
		/// <summary>
		/// The three amounts are separate settable values; nothing in this class keeps PayAmount
		/// equal to BaseAmount plus TaxAmount.
		/// </summary>
		public decimal PayAmount { get; set; } //сума с данък
	}
}
