/*
 * Import request for workflow definition rows. It adds Group and BuildNo at request level, while
 * each row also carries its own BuildNo.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class ImportWorkflowDefinitionsRequest
    {
        public List<ImportWorkflowDefinitionData> CodebookItems { get; set; }
        public int InputType { get; set; }
        public string Localization { get; set; }
        public string Group { get; set; }
        public string BuildNo { get; set; }

    }
}
