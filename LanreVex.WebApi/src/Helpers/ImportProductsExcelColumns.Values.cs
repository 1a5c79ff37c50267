/*
 * Column order for importing products from Excel, from ProductId as 0 to VatCodeReceive as 16.
 * Inserting a member shifts the index of every later column.
 */
using System;

namespace LanreVex.WebApi.Helpers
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
        VatCodeReceive
    }
}
