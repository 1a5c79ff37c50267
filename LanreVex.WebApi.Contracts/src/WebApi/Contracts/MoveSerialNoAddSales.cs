/*
 * Identifies an item on a document by AcKey, AnNo and Ident, with Type and Column strings.
 */
namespace LanreVex.WebApi.Contracts
{
    public class MoveSerialNoAddSales
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public string Ident { get; set; }
        public string Type { get; set; }
        public string Column { get; set; }
    }
}
