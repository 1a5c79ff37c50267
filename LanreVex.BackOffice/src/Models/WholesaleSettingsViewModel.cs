/*
 * Wholesale settings: the selected DocType and the list of document types.
 */
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
	public class WholesaleSettingsViewModel
	{
		public string DocType { get; set; }
		public List<DocTypeViewModel> DocumentTypesList { get; set; }
	}
}
