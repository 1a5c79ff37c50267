namespace LanreVex.WebApi.Contracts.Enums
{
    /// <summary>
    /// Types of date range
    /// </summary>
    public enum DateRangeType
    {
        /// <summary>
        /// Last ten days
        /// </summary>
        LastTen = 1,
        /// <summary>
        /// Last month
        /// </summary>
        LastMonth = 2,
        /// <summary>
        /// Last quarter
        /// </summary>
        LastQuarter = 3,
        /// <summary>
        /// Chosen by user
        /// </summary>
        CustomDate = 4
    }
}
