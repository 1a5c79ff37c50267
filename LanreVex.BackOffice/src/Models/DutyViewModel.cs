/*
 * Form model for a duty: set of tax, name, duty type, a subtype string, AnQid, and boolean flags
 * for base, stock value, calculation, supplier payment and deposit inclusion.
 */
namespace LanreVex.BackOffice.Models
{
    public class DutyViewModel
    {
        public string SetOfTax { get; set; }
        public string Name { get; set; }
        public string DutyType { get; set; }
        public bool IncBase { get; set; }
        public bool IncStockValue { get; set; }
        public bool InCalcRvc { get; set; }
        public bool HrspendTax { get; set; }
        public string HrsubType { get; set; }
        public int AnQid { get; set; }
        public bool IncSuppForPay { get; set; }
        public bool Hrdeposit { get; set; }
    }
}
