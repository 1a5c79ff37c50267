/*
 * Asks for an adjacent document of a type; IsPrevious picks the direction and defaults to false.
 */
namespace LanreVex.WebApi.Contracts
{
    public class GetNeighbourRequest
    {
        public string AcKey { get; set; }
        public string DocType { get; set; }
        public string FilterSubjectId { get; set; }
        public bool IsPrevious { get; set; }
    }
}
