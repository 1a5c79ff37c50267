/*
 * Holds the single grid name constant, whose value equals its member name.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public static class FormGridNames
    {
        public const string TimeRecordsGrid = "TimeRecordsGrid";
    }
}
