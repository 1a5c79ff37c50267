/*
 * Price data for an item Ident under a CustTariff and a Type, with VAT, excise, sale price and
 * RtPrice all as decimals.
 */
namespace LanreVex.WebApi.Contracts
{
    public class SetItemPriceEx
    {
        public string Ident { get; set; }

        public string CustTariff { get; set; }

        public string Type { get; set; }

        public decimal VAT { get; set; }

        public decimal Excise { get; set; }

        public decimal ExciseP { get; set; }

        public decimal SalePrice { get; set; }

        public decimal RtPrice { get; set; }
    }
}
