/*
 * Names document kinds, some of which DocTypeHelper derives from document code fields. Members
 * take implicit values from 0 in declaration order, so inserting one renumbers every member after
 * it.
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
        Documents,
        Orders,
        Goods,
        Transfer,
        PriceChange,
        Inventory,
        WorkOrder,
        TravelOrder,        
        Plan,
        Customs,
        Excise,
        Money,
        Wage,
        PayOrder,
        CashTransaction,
        Issue,
        Receive,
        Archive,
        AssemblyIssues,
        Manufacturing
    }
}
