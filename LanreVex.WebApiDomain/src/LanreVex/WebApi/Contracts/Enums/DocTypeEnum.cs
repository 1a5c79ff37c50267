/*
 * Numbers document kinds from 0 to 24. TypeOfDocumentEnum repeats each of these numbers for the
 * same kind, so casting between the two enums keeps the kind within that range.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public enum DocTypeEnum
    {
        POS = 0,
        Wholesale = 1,
        ReceivedBills = 2,
        IssuedAdvancePayment = 3,
        ReceivingAdvancePayment = 4,
        BuyerOrder = 5,
        SupplierOrder = 6,
        Documents = 7,
        Orders = 8,
        Goods = 9,
        Transfer = 10,
        PriceChange = 11,
        Inventory = 12,
        WorkOrder = 13,
        TravelOrder = 14,
        Plan = 15,
        Customs = 16,
        Excise = 17,
        Money = 18,
        Wage = 19,
        PayOrder = 20,
        CashTransaction = 21,
        Issue = 22,
        Receive = 23,
        Archive = 24
    }
}
