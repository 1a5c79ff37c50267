/*
 * Two status codes: F marks finished and D marks in progress.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public static class EvaluationStatus
    {
        public const string Finished = "F";
        public const string InProgress = "D";
    }
}
