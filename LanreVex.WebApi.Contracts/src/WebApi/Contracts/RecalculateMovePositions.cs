/*
 * Carries a key, sale method, decimal exchange rate and author.
 */
namespace LanreVex.WebApi.Contracts
{
    public class RecalculateMovePositions
    {
        public string AcKey { get; set; }

        public string WayOfSale { get; set; }

        public decimal FxRate { get; set; }

        public string Author { get; set; }
    }
}
