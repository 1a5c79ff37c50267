/*
 * Holds task metadata for a file and a flag that makes it read-only.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
	public class PoaFileMetadataViewModel
	{
		public List<PaTaskMetadata> Metadata { set; get; }
		public bool IsReadonly { set; get; }
	}
}
