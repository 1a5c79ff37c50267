/*
 * One news item with ids, title, text fields, URL and category. IsColored is an int rather than a
 * bool, and Date is non-nullable.
 */
using System;

namespace LanreVex.BackOffice.Models
{
	public class PaNews
	{
		public string Id { get; set; }

		public string OnTopId { get; set; }

		public string Description { get; set; }

		public string Title { get; set; }

		public string URL { get; set; }

		public string Message { get; set; }

		public string Category { get; set; }

		public int IsColored { get; set; }

		public DateTime Date { get; set; }
	}
}
