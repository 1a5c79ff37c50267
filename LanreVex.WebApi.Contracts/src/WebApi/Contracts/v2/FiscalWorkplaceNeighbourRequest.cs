namespace LanreVex.WebApi.Contracts.v2
{
    /// <summary>
    /// Fetches the previous or next fiscal workplace next to Id.
    /// </summary>
    public class FiscalWorkplaceNeighbourRequest
    {
        public int Id { get; set; }
        public bool IsPrevious { get; set; }
    }
}
