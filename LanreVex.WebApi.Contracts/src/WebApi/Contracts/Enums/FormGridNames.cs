/*
 * Names of the two form grids, each value equal to its constant name.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public static class FormGridNames
    {
        public const string TimeRecordsGrid = "TimeRecordsGrid";
        public const string VacationsGrid = "VacationsGrid";
    }
}
