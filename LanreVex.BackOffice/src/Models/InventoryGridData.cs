/*
 * One inventory row for a grid, with keys and their display forms, type, receiver, verification
 * status, name and total value. Date is already a string, so it is formatted before this model is
 * filled.
 */
namespace LanreVex.BackOffice.Models
{
    public class InventoryGridData
    {
        public string AcKey { get; set; }
        public string AcKeyDisplay { get; set; }
        public string DocType { get; set; }
        public string Receiver { get; set; }
        public string Date { get; set; }
        public string VerifyStatus { get; set; }
        public string Name { get; set; }
        public string AcKeyV { get; set; }
        public string AcKeyM { get; set; }
        public string AcKeyVDisplay { get; set; }
        public string AcKeyMDisplay { get; set; }
        public decimal TotalInventoryValue { get; set; }
    }
}
