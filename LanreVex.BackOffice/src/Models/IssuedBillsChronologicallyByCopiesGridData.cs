/*
 * One row of issued bills listed by copy, with fiscal number, key, net price, price, VAT, buyer,
 * date, copy number and copy date.
 */
namespace LanreVex.BackOffice.Models
{
    public class IssuedBillsChronologicallyByCopiesGridData
    {
        public string FiscalNum { get; set; }
        public string AcKey { get; set; }
        public string AcKeyDisplay { get; set; }
        public decimal NetPrice { get; set; }
        public decimal Price { get; set; }
        public decimal VAT { get; set; }
        public string Buyer { get; set; }
        public string BuyerName { get; set; }
        public string Date { get; set; }
        /// <summary>
        /// CopyNum is an int, while CopyDate and Date are strings.
        /// </summary>
        public int CopyNum { get; set; }
        public string CopyDate { get; set; }
        public string Protocol { get; set; }
    }
}
