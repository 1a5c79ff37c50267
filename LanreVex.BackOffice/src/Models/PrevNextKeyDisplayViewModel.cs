/*
 * Carries the key text and hint shown between previous and next links, the three navigation
 * targets and a class name.
 */
namespace LanreVex.BackOffice.Models
{
	public class PrevNextKeyDisplayViewModel
	{
		public string KeyDisplayValue { get; set; }

		public string KeyDisplayHint { get; set; }

		public string KeyNavigation { get; set; }

		public string NextNavigation { get; set; }

		public string PrevNavigation { get; set; }

		public string Class { get; set; }
	}
}
