/*
 * Help video identifiers kept as strings; only time records has one here.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class VideoHelpIds
    {
        public const string TimeRecords = "11372";
    }
}
