/*
 * A contract row with its number and both dates kept as text.
 */
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Models
{
	public class SubjectLumpContractViewModel
	{

		public string Contract { get; set; }

		public int AnNo { get; set; }

		public string DateFrom { get; set; }

		public string DateTo { get; set; }
	}
}
