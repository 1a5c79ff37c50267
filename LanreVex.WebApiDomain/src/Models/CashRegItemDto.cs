/*
 * Pairs a THeCashReg row with one THeCashRegItem row in one object.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class CashRegItemDto
    {
        public THeCashReg CashReg { get; set; }
        public THeCashRegItem CashRegItem { get; set; }
    }
}
