/*
 * Lists document kinds, numbered from 0 in declaration order, so reordering the members changes
 * their numeric values.
 */
namespace SELTATIX.Contracts.Enums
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
