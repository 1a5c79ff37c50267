using System;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// A move item linked to a work-order item: the material issued to it.
    /// </summary>
    public class PaLinkWoExItemMoveItem
    {
        public string Key { get; set; }
        public string KeyView { get; set; }
        public int No { get; set; }
        public string Ident { get; set; }
        public string Name { get; set; }
        public decimal Qty { get; set; }
        public string Um { get; set; }
        public string Note { get; set; }
        public DateTime? Date { get; set; }
        public string Warehouse { get; set; }
        public int? MoveItemQId { get; set; }
        public int WOExItemQid { get; set; }
        public int Qid { get; set; }
    }
}
