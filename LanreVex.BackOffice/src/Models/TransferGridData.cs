/*
 * One row of a transfer grid, with Date already held as a string. Price and PriceWithVAT are
 * independent decimals; nothing here derives one from the other.
 */
using System.Web;

namespace LanreVex.BackOffice.Models
{
    public class TransferGridData
    {
        public string AcKey { get; set; }
        public string AcKeyDisplay { get; set; }
        public string Receiver { get; set; }
        public string Issuer { get; set; }
        public decimal Price { get; set; }
        public decimal PriceWithVAT { get; set; }
        public string Date { get; set; }
        public string Status { get; set; }
    }
}
