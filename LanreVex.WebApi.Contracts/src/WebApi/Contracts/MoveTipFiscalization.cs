/*
 * Fiscalization state for a tip on a move: two integer ids, decimal value and percent, pay method,
 * type, a Fiscalised flag and an error text.
 */
namespace LanreVex.WebApi.Contracts
{
    public class MoveTipFiscalization
    {
        public int AnQid { get; set; }

        public int MoveQid { get; set; }

        public decimal Value { get; set; }

        public string Error { get; set; }

        public bool Fiscalised { get; set; }

        public string PayMethod { get; set; }
        
        public string Type { get; set; }
        
        public decimal Percent { get; set; }

    }
}
