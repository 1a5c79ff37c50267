/*
 * A note with an integer Id, a Name and Note text.
 */
namespace LanreVex.WebApi.Contracts
{
    public class TravelOrderNote
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Note { get; set; }
    }
}
