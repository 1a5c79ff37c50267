namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Header data, Request body from copy travel order expense
    /// </summary>
    public class CopyTravelOrderExpense
    {
        /// <summary>
        /// Travel order from
        /// </summary>
        public string FromTravelOrder { get; set; }

        /// <summary>
        /// Position from
        /// </summary>
        public int FromPosition { get; set; }

        /// <summary>
        /// Travel order to
        /// </summary>
        public string ToTravelOrder { get; set; }

        /// <summary>
        /// Position to
        /// </summary>
        public int ToPosition { get; set; }
    }
}
