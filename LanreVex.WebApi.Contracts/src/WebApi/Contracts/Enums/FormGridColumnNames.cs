/*
 * Column name strings for form grids, matched as exact text.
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
        /// <summary>
        /// The first six names carry an Ac prefix; from Year on, each value equals its constant
        /// name.
        /// </summary>
        public const string Year = "Year";
        public const string LastYearRem = "LastYearRem";
        public const string ThisYearRem = "ThisYearRem";
        public const string Calculated = "Calculated";
        public const string RemainingAssigned = "RemainingAssigned";
    }
}
