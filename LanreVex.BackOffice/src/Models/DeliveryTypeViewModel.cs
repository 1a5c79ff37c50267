/*
 * Holds a delivery type in two shapes: an edit model with bool flags, and a grid row where the
 * active state is text.
 */
namespace LanreVex.BackOffice.Models
{
	public class DeliveryTypeViewModel
	{
		public int AnQid { get; set; }

		public string Delivery { get; set; }

		public string Name { get; set; }

		public string Transport { get; set; }

		public bool IsActive { get; set; }

		public bool IsEdit { get; set; }
	}
	/// <summary>
	/// Grid row variant; it has no IsEdit and keeps Active as a string.
	/// </summary>
	public class DeliveryTypeGridViewModel
	{
		public int AnQid { get; set; }
		public string Delivery { get; set; }
		public string Name { get; set; }
		public string Transport { get; set; }
		public string Active { get; set; }
	}
}
