/*
 * Product import columns numbered implicitly from 0 (ProductId) to 16 (VatCodeReceive); inserting
 * a member shifts every later value.
 */
namespace LanreVex.BackOffice.Helpers
{
    internal enum ImportProductsExcelColumns
    {
        ProductId,
        ProductName,
        Supplier,
        Code,
        MeasurementUnit,
        Type,
        VatCode,
        RtPrice,
        WsPrice,
        Ws2Price,
        PrStPrice,
        Currency,
        PrimaryCategory,
        SecondaryCategory,
        CustTariff,
        PriceSupp,
        VatCodeReceive,
    }
}
