/*
 * Result of a case delete: lists of case keys, subcase details grouped per key, failed cases and
 * tables, and a failure flag.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class CaseDeleteResponse
    {
        public List<string> CasesWithSubcases { get; set; }
        public Dictionary<string, List<string>> SubcasesDetails { get; set; }
        public List<string> ErrorCases { get; set; }
        public bool IsDeleteFailed { get; set; }
        public List<string> ErrorTables { get; set; }
    }
}
