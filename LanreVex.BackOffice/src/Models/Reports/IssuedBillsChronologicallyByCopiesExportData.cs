/*
 * Export row for issued bills listed by copy. Each DisplayName attribute gives the column label
 * that System.ComponentModel metadata readers get instead of the property name. Dates are held as
 * strings, so they reach this row already formatted.
 */
using System.ComponentModel;

namespace LanreVex.BackOffice.Models.Reports
{
    public class IssuedBillsChronologicallyByCopiesExportData
    {
        [DisplayName("Fiskalna številka")]
        public string FiscalNum { get; set; }

        [DisplayName("Številka")]
        public string AcKeyDisplay { get; set; }

        [DisplayName("Datum")]
        public string Date { get; set; }

        [DisplayName("Št. kopije")]
        public int CopyNum { get; set; }

        [DisplayName("Čas izdaje")]
        public string CopyDate { get; set; }

        [DisplayName("Kupec")]
        public string Buyer { get; set; }

        [DisplayName("Neto")]
        public decimal NetPrice { get; set; }

        [DisplayName("Davek")]
        public decimal VAT { get; set; }

        [DisplayName("Vrednost")]
        public decimal Price { get; set; }
    }
}
