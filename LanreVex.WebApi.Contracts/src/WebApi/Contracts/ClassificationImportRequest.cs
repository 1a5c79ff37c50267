/*
 * Describes one classification import: Group, Code, Desc, Type and Loc strings, plus the
 * Classification items to import.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class ClassificationImportRequest
    {
        public string Group { get; set; }
        public string Code { get; set; }
        public string Desc { get; set; }
        public string Type { get; set; }
        public string Loc { get; set; }
        public List<Classification> CodebookItems { get; set; }
    }
}
