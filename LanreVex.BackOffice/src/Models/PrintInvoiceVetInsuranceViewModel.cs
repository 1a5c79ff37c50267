/*
 * Holds a name, a policy number, an amount and a factor for a printed vet insurance line; the
 * class does not relate Amount to Factor.
 */
namespace LanreVex.BackOffice.Models
{
    public class PrintInvoiceVetInsuranceViewModel
    {
        public string Name { get; set; }
        public string PolicyNumber { get; set; }
        public decimal Amount { get; set; }
        public decimal Factor { get; set; }
    }
}
