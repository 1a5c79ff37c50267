/*
 * Query for an item's serial numbers in a warehouse; the nullable flag leaves a third, unset
 * state.
 */
namespace LanreVex.WebApi.Contracts
{
    public class GetFreeSerialNumbers
    {
        public string Ident { get; set; }
        public string AnNo { get; set; }
        public string Warehouse { get; set; }
        public string Search { get; set; }
        public bool? SearchSerialNoDueDate { get; set; }
    }
}
