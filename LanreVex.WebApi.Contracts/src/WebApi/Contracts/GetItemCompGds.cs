/*
 * Identifies one document item by document type, AcKey and AnNo, together with its ident,
 * warehouse, receiver and three decimal quantity fields.
 */
namespace LanreVex.WebApi.Contracts
{
    public class GetItemCompGds
    {
        public string DocType { get; set; }

        public string AcKey { get; set; }

        public int AnNo { get; set; }

        public string Ident { get; set; }
        public string Warehouse { get; set; }
        public string Receiver { get; set; }

        public decimal Qty { get; set; }
        public decimal PackQty { get; set; }
        public decimal QtyTemp { get; set; }
    }
}
