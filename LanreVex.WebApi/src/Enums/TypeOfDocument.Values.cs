/*
 * Document categories, numbered by declaration order from POS as 0 to Documents as 7.
 */
namespace LanreVex.WebApi.Enums
{
    public enum TypeOfDocument
    {
        POS,

        Wholesale,

        ReceivedBills,

        IssuedAdvancePayment,

        ReceivingAdvancePayment,

        BuyerOrder,

        SupplierOrder,

        Documents,
    }
}
