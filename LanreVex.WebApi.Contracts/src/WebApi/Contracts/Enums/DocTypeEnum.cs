/*
 * Document kinds numbered in declaration order, from POS = 0 to CashRegisterRetailBill = 25, so
 * inserting or reordering members shifts every later number. TypeOfDocumentEnum matches it only
 * through Archive = 24.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public enum DocTypeEnum
    {
        POS = 0,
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
        CashRegisterRetailBill
    }
}
