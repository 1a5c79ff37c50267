namespace LanreVex.WebApi.Contracts.Enums
{
    /// <summary>
    /// Statistic status evaluations
    /// </summary>
    public static class EvaluationStatus
    {
        /// <summary>
        /// Finished evaluation
        /// </summary>
        public const string Finished = "F";
        /// <summary>
        /// In progress evaluation
        /// </summary>
        public const string InProgress = "D";
    }
}
