namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Days a travel order's distances span (MaxDays) and the allowance days other distances use.
    /// </summary>
    public class TravelOrderDailyAllowDayLimit
    {
        public int MaxDays { get; set; }
        public double Used { get; set; }
    }

    /// <summary>
    /// Highest daily allowance the database check allows, and the position it applies to.
    /// </summary>
    public class TravelOrderDailyAllowMax
    {
        public double Max { get; set; }
        public int Poz { get; set; }
    }
}
