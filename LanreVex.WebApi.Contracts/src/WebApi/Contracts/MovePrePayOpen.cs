/*
 * Pairs a key with an Amount held as a string, not a number.
 */
namespace LanreVex.WebApi.Contracts
{
    public class MovePrePayOpen
    {
        public string AcKey { get; set; }

        public string Amount { get; set; }
    }
}
