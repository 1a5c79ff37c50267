/*
 * Result of updating one invoice line: it echoes the line's identity, returns its price, rebate,
 * VAT and total values, and reports the outcome as Status and Error text.
 */
namespace LanreVex.WebApi.Contracts
{
	public class InvoiceItemUpdateDataResponse
	{
		public string AcKey { get; set; }
		public int AnNo { get; set; }
		public string Ident { get; set; }
		public string Name { get; set; }
		public decimal DirectCost { get; set; }
		public string MeasurementUnit { get; set; }
		public string SerialNo { get; set; }

		public decimal Quantity { get; set; }
		public decimal Price { get; set; }
		public decimal TotalPrice { get; set; }

		/// <summary>
		/// These are plain decimals, plus MaxRebate, which has no counterpart in the request type
		/// InvoiceItemUpdateData.
		/// </summary>
		public decimal Rabate { get; set; }
		public decimal Rabate1 { get; set; }
		public decimal Rabate2 { get; set; }
		public decimal Rabate3 { get; set; }
		public decimal MaxRebate { get; set; }

		public decimal Duty { get; set; }
		public decimal TaxPrice { get; set; }

		public decimal RetailPrice { get; set; }
		public decimal RtPrice { get; set; }
		public decimal SalePrice { get; set; }

		public decimal PriceForValue { get; set; }
		public decimal WarehouseValue { get; set; }

		public string Note { get; set; }
		public string CostDrv { get; set; }
		public string Department { get; set; }

		/// <summary>
		/// Casing differs from the request: VatCode and Vat here against VATCode and VAT there,
		/// RtPrice against RTPrice. Vat is non-nullable here, while the request's VAT is nullable.
		/// </summary>
		public string VatCode { get; set; }
		public decimal Vat { get; set; }
		public string Category { get; set; }

		public string Status { get; set; }
		public string Error { get; set; }


		public decimal Sum { get; set; }
		public decimal SumVat { get; set; }
		public decimal SumDiscount { get; set; }
		public decimal SumWithVat { get; set; }

		public decimal SumValue { get; set; }
		public decimal SumStock { get; set; }
		/// <summary>
		/// DateDue is a bool here, unlike the nullable DateTime of the same name on
		/// InvoiceUpdateData.
		/// </summary>
		public bool DateDue { get; set; }
		public string SetOfItemType { get; set; }		
	}
}
