/*
 * Update body with an int Id and nullable Points, so Points can be sent as null.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PerformedTaskPointsUpdateModel
    {
        public int Id { get; set; }
        public decimal? Points { get; set; }
    }
}
