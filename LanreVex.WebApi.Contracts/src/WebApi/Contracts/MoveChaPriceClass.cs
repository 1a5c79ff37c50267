/*
 * Response listing item lines with their old and new prices, plus a flag telling whether prices
 * were updated.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class MoveChaPriceClassResponse
    {
        public List<MoveChaPriceClassIdent> Idents { get; set; }
        public bool IsPriceUpdated { get; set; }
    }
    /// <summary>
    /// One entry per line, keeping PriceOld beside PriceNew so both values reach the client.
    /// </summary>
    public class MoveChaPriceClassIdent
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public string Ident { get; set; }
        public string Name { get; set; }
        public decimal PriceOld { get; set; }
        public decimal PriceNew { get; set; }
    }
}
