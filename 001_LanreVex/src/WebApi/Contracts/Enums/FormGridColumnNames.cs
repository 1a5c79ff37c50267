/*
 * Gives grid column identifiers, each an Ac-prefixed name; Department maps to the shortened
 * AcDept.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public static class FormGridColumnNames
    {
        public const string Note = "AcNote";
        public const string Department = "AcDept";
        public const string Warning = "AcWarning";
        public const string Considered = "AcConsidered";
        public const string CostDrv = "AcCostDrv";
    }
}
