/*
 * Pairs a payment method view model with its icon as raw bytes.
 */
using LanreVex.Base.Helpers;

namespace LanreVex.BackOffice.Models
{
	public class PaymentMethodViewDto
	{
		public PaymentMethodViewModel PaymentMethod { get; set; }

		public byte[] Icon { get; set; }
	}
}
