/*
 * One price change row for a grid, with key, display key, warehouse, date and status all held as
 * strings.
 */
namespace LanreVex.BackOffice.Models
{
    public class PriceChangeGridData
    {
        public string AcKey { get; set; }
        public string AcKeyDisplay { get; set; }
        public string Warehouse { get; set; }
        public string Date { get; set; }
        public string Status { get; set; }
    }
}
