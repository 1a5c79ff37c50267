/*
 * Pairs a RegNo with a WorkerId, both held as strings.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PersonAutoIds
    {
        public string RegNo { get; set; }
        public string WorkerId { get; set; }
    }
}
