namespace LanreVex.BackOffice.Enums
{
    /// <summary>
    /// Evaluation method (metoda vrednotenja)
    /// Values:
    /// NoEvaluation - 0
    /// AveragePrice - N
    /// LIFO - L
    /// FIFO - F
    /// PermanentPrice - P
    /// </summary>
    public static class EvaluationMethod
    {
        /// <summary>
        /// No evaluation
        /// </summary>
        public const string NoEvaluation = "0";
        /// <summary>
        /// By average price
        /// </summary>
        public const string AveragePrice = "N";
        /// <summary>
        /// By LIFO method (price of products stock movement from last to first)
        /// </summary>
        public const string LIFO = "L";
        /// <summary>
        /// By FIFO method (price of products stock movement from first to last)
        /// </summary>
        public const string FIFO = "F";
        /// <summary>
        /// By permanent price (fill in) - used for servises, materials
        /// </summary>
        public const string PermanentPrice = "P";
    }
}
