namespace LanreVex.BackOffice.Models
{
    public class AjaxGridSortablePagingModel : AjaxGridPagingModel
    {
        public string SortColumn { get; set; }
        public string SortOrder { get; set; }
        /// <summary>
        /// Sorting applies only when a column is named; null or empty SortColumn means no sorting.
        /// </summary>
        public bool IsSortable { get { return !string.IsNullOrEmpty(SortColumn); } }
    }

    /// <summary>
    /// Paging request from an Ajax grid; Start and Length select a window unless TakeAll is set.
    /// </summary>
    public class AjaxGridPagingModel
    {
        /// <summary>
        /// Record index to skip
        /// </summary>
        public int Start { get; set; }
        /// <summary>
        /// Number of records to take
        /// </summary>
        public int Length { get; set; }
        /// <summary>
        /// Option to get all records without paging
        /// </summary>
        public bool TakeAll { get; set; }
        /// <summary>
        /// After Ajax call, the draw parameter is returned asynchronously as a sequential number
        /// </summary>
        public int Draw { get; set; }

    }

    /// <summary>
    /// Filter for synchronization errors that defaults to the last month.
    /// </summary>
    public class SynchronizationErrorDataFilterModel : AjaxGridPagingModel
    {
        public SynchronizationErrorDataFilterModel()
        {
            // Both bounds use the time of construction, so a bound cleared to null by binding
            // leaves that side open.
            From = System.DateTime.Now.AddMonths(-1);
            To = System.DateTime.Now;
        }

        public System.DateTime? From { get; set; }
        public System.DateTime? To { get; set; }
    }
}
