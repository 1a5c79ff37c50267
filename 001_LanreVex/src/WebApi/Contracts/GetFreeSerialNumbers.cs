/*
 * Query for free serial numbers; AnNo is a string here, unlike the integer AnNo of
 * MoveItemSerialNumber.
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
