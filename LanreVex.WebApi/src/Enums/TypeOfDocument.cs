/*
 * Lists document categories whose values follow declaration order, so POS is 0 and Documents is 7.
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
        Documents
    }
}
