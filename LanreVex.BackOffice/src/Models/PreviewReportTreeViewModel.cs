/*
 * Holds an id and the report tree nodes to preview for it.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
	public class PreviewReportTreeViewModel
	{
		public string Id { get; set; }

		public List<ReportTreeViewModel> ReportTree { get; set; }
	}
}
