/*
 * Describes a payment method: its code, set, name, payment type and type code, fiscal group, slip
 * type and active flag.
 */
namespace LanreVex.BackOffice.Models
{
	public class PaymentMethodViewModel
	{
		public string PaymentMethod { get; set; }
		public string SetOf { get; set; }
		public string Name { get; set; }
		public string PaymentType { get; set; }
		public string PaymentTypeCode { get; set; }
		public string FiscalGroup { get; set; }
		public string SlipType { get; set; }
		public bool Active { get; set; }
	}
}
