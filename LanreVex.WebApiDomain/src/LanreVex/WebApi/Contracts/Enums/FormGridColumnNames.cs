/*
 * Column names for form grids. Note, department, warning, considered, cost driver and planned
 * hours keep the Ac prefix; the year, remaining, calculated and assigned columns do not.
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
        public const string PlannedHours = "AcPlannedHours";
        public const string Year = "Year";
        public const string LastYearRem = "LastYearRem";
        public const string ThisYearRem = "ThisYearRem";
        public const string Calculated = "Calculated";
        public const string RemainingAssigned = "RemainingAssigned";
    }
}
