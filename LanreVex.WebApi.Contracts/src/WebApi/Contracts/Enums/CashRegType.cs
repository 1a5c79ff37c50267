/*
 * One-letter string codes for cash register document kinds; several names share the same code.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public class CashRegType
    {
        public const string ReceivedBills = "I";
        public const string Wholesale = "P";
        public const string OrdersBuyers = "P";
        public const string OrdersSuppliers = "I";
    }
}
