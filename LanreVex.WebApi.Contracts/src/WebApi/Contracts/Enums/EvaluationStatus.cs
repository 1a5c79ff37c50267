/*
 * Single-letter codes marking an evaluation as finished (F) or in progress (D).
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public static class EvaluationStatus
    {
        public const string Finished = "F";
        public const string InProgress = "D";
    }
}
