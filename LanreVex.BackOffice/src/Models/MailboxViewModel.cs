/*
 * Describes a mailbox with its id and GUID, name, subject, type and icon. Direction,
 * classification and login links are nullable, each with a name for display.
 */
using System;

namespace LanreVex.BackOffice.Models
{
	public class MailboxViewModel
	{
		public int AnQid { get; set; }

		public string Name { get; set; }

		public string Subject { get; set; }

		public string Type { get; set; }

		public int? Direction { get; set; }

		public Guid Guid { get; set; }

		public string Icon { get; set; }

		public int? ClassificationQid { get; set; }

		public string ClassificationName { get; set; }

		public int? LoginsQid { get; set; }

		public string LoginName { get; set; }

		public string Identify { get; set; }
	}
}
