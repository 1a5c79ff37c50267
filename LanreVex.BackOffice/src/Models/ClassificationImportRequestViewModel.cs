/*
 * Carries an import request for classification codebook items: selected group, code, description,
 * type and location, plus the grid rows.
 */
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
	public class ClassificationImportRequestViewModel
	{
		public string Group { get; set; }

		public string Code { get; set; }

		public string Desc { get; set; }

		public string Type { get; set; }

		public string Loc { get; set; }

		public List<ClassificationGridViewModel> CodebookItems { get; set; }
	}
}
