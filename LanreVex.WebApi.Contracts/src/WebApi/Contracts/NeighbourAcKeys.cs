/*
 * Holds the previous and next key strings, either of which may be null.
 */
namespace LanreVex.WebApi.Contracts
{
    public class NeighbourAcKeys
    {
        public string PrevAcKey { get; set; }
        public string NextAcKey { get; set; }
    }
}
