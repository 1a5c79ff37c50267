/*
 * Plain data holder linking a WoEx record (WoExQid) to a document, with each one's key and display
 * key.
 */
using System;

namespace LanreVex.WebApi.Contracts.v2
{
	public class WoExDocument
	{
		public string AcKey { get; set; }
		public string AcKeyView { get; set; }
		public string User { get; set; }
		public int WoExQid { get; set; }
		public int DocumentQid { get; set; }
		public string DocumentAcKey { get; set; }
		public string DocumentAcKeyView { get; set; }
		/// <summary>
		/// Nullable, so a link may carry no date.
		/// </summary>
		public DateTime? Date { get; set; }
	}
}
