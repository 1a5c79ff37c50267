/*
 * Links a Granule string and a name to a user through UserId, keyed by AnQid.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PaGranule
    {
        public int AnQid { get; set; }
        public string Granule { get; set; }
        public int UserId { get; set; }
        public string Name { get; set; }
    }
}
