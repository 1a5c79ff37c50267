/*
 * Supplies option lists for ident search fields; each holds key/value string pairs for type,
 * classification, secondary classification or status. All four lists are null until filled.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
	public class IdentSearchFieldsDataModel
	{
		#region Properties
		public List<KeyValuePair<string, string>> IdentType { get; set; }

		public List<KeyValuePair<string, string>> Classification { get; set; }

		public List<KeyValuePair<string, string>> SecondaryClassification { get; set; }

		public List<KeyValuePair<string, string>> IdentStatus { get; set; }
		#endregion
	}
}
