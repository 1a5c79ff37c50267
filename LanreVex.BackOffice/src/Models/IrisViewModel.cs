/*
 * Holds the texts of a page with a title, subtitle and three panels. Only the action panel carries
 * phone, e-mail and URL; the help panel has a URL, the cancel panel just title and text.
 */
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Models
{
	public class IrisViewModel
	{
		public string Title { get; set; }

		public string Subtitle { get; set; }

		public string ActionPanelTitle { get; set; }

		public string ActionPanelText { get; set; }

		public string ActionPanelPhone { get; set; }

		public string ActionPanelEmail { get; set; }

		public string ActionPanelUrl { get; set; }

		public string CancelPanelTitle { get; set; }

		public string CancelPanelText { get; set; }

		public string HelpPanelTitle { get; set; }

		public string HelpPanelText { get; set; }

		public string HelpPanelUrl { get; set; }
	}
}
