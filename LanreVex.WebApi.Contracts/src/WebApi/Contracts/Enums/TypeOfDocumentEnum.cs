/*
 * Document kinds numbered from POS = 0. Through Archive = 24, names and numbers equal those of
 * DocTypeEnum; then AdvancePayment = 25, InventoryExcess = 26 and InventoryShortage = 27 follow,
 * so 25 means a different kind in each enum.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public enum TypeOfDocumentEnum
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
        AdvancePayment,
        InventoryExcess,
        InventoryShortage
    }
}
