/*
 * Pairs a VHeCashRegDocYearNo row with a THeCashReg row in one object.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class CashRegDocYearDto
    {
        public VHeCashRegDocYearNo CashRegDocYearNo { get; set; }
        public THeCashReg CashReg { get; set; }
    }
}
