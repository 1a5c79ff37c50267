/*
 * Carries an id, a document type and a redirect URL for moving to the next or previous record.
 */
using LanreVex.BackOffice.Resources;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.BackOffice.Models
{
	public class NextPrevViewModel
	{
		public string Id { get; set; }

		public string docType { get; set; }

		public string RedirectUrl { get; set; }
	}
}
