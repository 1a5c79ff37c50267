/*
 * An update payload for one move item structure line, located by AcKey, AnNo, Ident, SubNo and
 * MoveItemQid, with the child ident, name, Um and quantity.
 */
namespace LanreVex.WebApi.Contracts
{
    public class UpdateMoveItemPrSt
    {
        public string AcKey { get; set; }
        public string Ident { get; set; }
        public string IdentChild { get; set; }
        public string Name { get; set; }
        public string Um { get; set; }
        public int AnNo { get; set; }
        public int SubNo { get; set; }
        public int MoveItemQid { get; set; }
        public decimal Qty { get; set; }
    }
}
