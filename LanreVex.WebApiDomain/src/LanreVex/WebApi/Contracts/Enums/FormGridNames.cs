/*
 * Names the time records grid and the vacations grid.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public static class FormGridNames
    {
        public const string TimeRecordsGrid = "TimeRecordsGrid";
        public const string VacationsGrid = "VacationsGrid";
    }
}
