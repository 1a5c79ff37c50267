/*
 * One row of a product import, made of identifier, name, supplier, unit, VAT code, classification
 * and currency strings plus several price fields. The sale price and the two VAT values are
 * decimal, while the other prices are double.
 */
namespace LanreVex.WebApi.Contracts
{
    public class ImportProduct
    {
        public int Id { get; set; }

        public string AcIdent { get; set; }

        public string AcName { get; set; }

        public string AcSupplier { get; set; }

        public string AcCode { get; set; }

        public string AcUm { get; set; }

        public string AcSetOfItem { get; set; }

        public string AcVatcode { get; set; }

        public double AnRtprice { get; set; }

        public decimal AnSalePrice { get; set; }

        public double AnWsprice { get; set; }

        public double AnWsprice2 { get; set; }
        
        public double AnPrStPrice { get; set; }

        public string AcCurrency { get; set; }

        public string AcClassif { get; set; }

        public string AcClassif2 { get; set; }

        public string AcCustTariff { get; set; }

        public double AnPriceSupp { get; set; }

        public string AcVatcodeReceive { get; set; }

        /// <summary>
        /// Defaults to "T", so a row the importer leaves unset carries that value.
        /// </summary>
        public string AcActive { get; set; } = "T";

        public decimal AnVat { get; set; }

        public decimal AnVatreceive { get; set; }
        
        /// <summary>
        /// Set per row, so each row carries its own error state within a batch.
        /// </summary>
        public bool HasErrors { get; set; }
    }
}
