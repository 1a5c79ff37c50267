namespace LanreVex.Contracts.DataContracts
{
    /// <summary>
    /// The back-office user whose password is changed.
    /// </summary>
    public class BoUsersSummaryData
    {
        public int Id { get; set; }
    }
}
