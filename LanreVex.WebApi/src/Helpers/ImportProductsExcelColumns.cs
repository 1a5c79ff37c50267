/*
 * Orders the product import columns by position, from ProductId at 0 to VatCodeReceive at 16, one
 * member for each of the 17 headers listed in the member comment.
 */
namespace LanreVex.WebApi.Helpers
{
    internal enum ImportProductsExcelColumns
    {
        //Oznaka,Naziv,Dobavitelj,Koda,Enota,Tip artikla,DDV,R.cena,V.cena,V2.cena,Prod.cena,Valuta,nadredna kategorija,pod kategorija,Carina,Nabavna cena,DDV od prejete storitve
        ProductId,
        /// <summary>
        /// Value 1 lines up with the second listed header, Naziv.
        /// </summary>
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
